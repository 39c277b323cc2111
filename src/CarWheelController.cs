using UnityEngine;

public class CarWheelController : MonoBehaviour
{
    public GameObject wheelShape;

    public float maxAngle = 30f;
    public float maxTorque = 200f;
    public float brakeTorque = 30000f;
    public float criticalSpeed = 5f;
    public int stepsBelow = 5;
    public int stepsAbove = 1;

    private WheelCollider[] m_Wheels;

    // Start is called before the first frame update
    void Start()
    {
        m_Wheels = GetComponentsInChildren<WheelCollider>();
        for (int i = 0; i < m_Wheels.Length; ++i)
        {
            var wheel = m_Wheels[i];

            // Create wheel shapes only when needed.
            if (wheelShape != null)
            {
                var ws = GameObject.Instantiate(wheelShape);
                ws.transform.parent = wheel.transform;
            }

        }
        //Down perfromance
        m_Wheels[0].ConfigureVehicleSubsteps(this.criticalSpeed, this.stepsBelow, this.stepsAbove);
        
        float steer = this.maxAngle * Input.GetAxis("Horizontal");
        float torque = this.maxTorque * Input.GetAxis("Vertical");
        float brake = Input.GetKey(KeyCode.Space) ? this.brakeTorque : 0f;

        foreach (WheelCollider wheel in m_Wheels)
        {
            // A simple car where front wheels steer while rear ones drive.
            if (wheel.transform.localPosition.z > 0)
                wheel.steerAngle = steer;

            if (wheel.transform.localPosition.z < 0)
                wheel.brakeTorque = brake;

            if (wheel.transform.localPosition.z >= 0)
                wheel.motorTorque = torque;

            // Update visual wheels if any.
            if (wheelShape)
            {
                Quaternion q;
                Vector3 p;
                wheel.GetWorldPose(out p, out q);

                // Assume that the only child of the wheelcollider is the wheel shape.
                Transform shapeTransform = wheel.transform.GetChild(0);
                shapeTransform.position = p;
                shapeTransform.rotation = q;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        m_Wheels[0].ConfigureVehicleSubsteps(this.criticalSpeed, this.stepsBelow, this.stepsAbove);
        
        float steer = this.maxAngle * Input.GetAxis("Horizontal");
        float torque = this.maxTorque * Input.GetAxis("Vertical");
        float brake = Input.GetKey(KeyCode.Space) ? this.brakeTorque : 0f;
      
        foreach (WheelCollider wheel in m_Wheels)
        {
            // A simple car where front wheels steer while rear ones drive.
            if (wheel.transform.localPosition.z > 0)
                wheel.steerAngle = steer;

            if (wheel.transform.localPosition.z < 0)
                wheel.brakeTorque = brake;

            if (wheel.transform.localPosition.z >= 0)
                wheel.motorTorque = torque;

            // Update visual wheels if any.
            if (wheelShape)
            {
                Quaternion q;
                Vector3 p;
                wheel.GetWorldPose(out p, out q);

                // Assume that the only child of the wheelcollider is the wheel shape.
                Transform shapeTransform = wheel.transform.GetChild(0);
                shapeTransform.position = p;
                shapeTransform.rotation = q;
            }
        }
    }
}
