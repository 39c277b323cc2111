/*
 * Drives the car from the keyboard each frame: W builds a static speed up to 200, releasing W or
 * holding S or Space takes it down, and S at low speed flips a direction sign so the car backs up.
 * Update then spins and steers the wheel models, sets the brake lamps and the English speed label,
 * steps the F1 camera ring, and last moves and yaws the transform. setPosition and setDefault
 * together stop the car and reset its heading on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCarController2 : MonoBehaviour
{
    public float maxSpeed = 200f;
    /// <summary>
    /// Per-frame step, not scaled by Time.deltaTime; coasting and S remove 2.2× of it (0.44) and
    /// Space removes 7× (1.4).
    /// </summary>
    public float acelerationSpeed = 0.2f;
    public float rotationSpeed = 50f;

    /// <summary>
    /// Static: one value for all instances of this class, readable by other scripts.
    /// </summary>
    public static float runSpeed = 0;
    private float runSpeedBack;
    /// <summary>
    /// Starts at 0. W sets 1 and S at low speed sets -1, and the value stays after the keys are
    /// released.
    /// </summary>
    private float axis;
    private float rotateAxis;
    public Text displaySpeed;
    public static bool setDefault = false;
    public static float rotateDefault = 0;
    private float saveTranslation;

    public Text getAxis;
    public Text varTranslation;
    public Text translationTime;

    public GameObject BackLightLeft;
    public GameObject BackLightRight;

    public Camera cameraDefault;
    public Camera cameraInside;
    public Camera cameraBack;
    public Camera cameraOutsideLeft;
    public Camera cameraOutsideRight;
    public Camera cameraTop;

    public GameObject wheelFrontLeft;
    public GameObject wheelFrontRight;

    public GameObject wheelBackLeft;
    public GameObject wheelBackRight;

    public GameObject drivingWheel;

    public GameObject charakter;


    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Stores the angle and stops the car; the heading changes only when Update next sees
    /// setDefault true.
    /// </summary>
    public static void setPosition(float rotationAngle){
        runSpeed = 0;
        rotateDefault = rotationAngle;
    }
    void Update()
    {
        if(setDefault){
            runSpeed = 0;
            displaySpeed.text = "Speed: 0 km/h";
            // Overwrites the whole local rotation, clearing any X or Z tilt too.
            transform.localEulerAngles = new Vector3(0, rotateDefault, 0);
           setDefault = false; 
        }

        // Reaching 200 takes 1000 frames of W from rest. Letting go coasts 0.44 per frame, so 3
        // becomes 2.56.
        if (Input.GetKey(KeyCode.W) && runSpeed < maxSpeed)
        {
            runSpeed += acelerationSpeed;
            axis = 1;

        }
        else if (runSpeed>0)
        {
            runSpeed -= acelerationSpeed * 2.2f;
        }

        // Roll rate is runSpeed × 20 degrees per second around local X, with the sign set by W or
        // S; nothing turns at 0.5 or below. Speed 5 rolls at 100°/s.
        if(Input.GetKey(KeyCode.W) && runSpeed >0.5f){
            wheelFrontLeft.transform.Rotate(new Vector3(runSpeed*(-20) * Time.deltaTime, 0, 0));
            wheelFrontRight.transform.Rotate(new Vector3(runSpeed*(-20) * Time.deltaTime, 0, 0));
            wheelBackLeft.transform.Rotate(new Vector3(runSpeed*(-20) * Time.deltaTime, 0, 0));
            wheelBackRight.transform.Rotate(new Vector3(runSpeed*(-20) * Time.deltaTime, 0, 0));
        }
        else if(Input.GetKey(KeyCode.S) && runSpeed >0.5f)
        {
            wheelFrontLeft.transform.Rotate(new Vector3(runSpeed*20 * Time.deltaTime, 0, 0));
            wheelFrontRight.transform.Rotate(new Vector3(runSpeed*20 * Time.deltaTime, 0, 0));
            wheelBackLeft.transform.Rotate(new Vector3(runSpeed*20 * Time.deltaTime, 0, 0));
            wheelBackRight.transform.Rotate(new Vector3(runSpeed*20 * Time.deltaTime, 0, 0));
        }
        


        // A sets front wheel yaw -210 and steering wheel roll 35, D sets 210 and -35, and
        // releasing returns 180 and 0. Whole-angle writes replace that frame's X roll, and D,
        // coming second, wins if both keys are down.
        if(Input.GetKey(KeyCode.A)){
            wheelFrontLeft.transform.localEulerAngles = new Vector3(0, -210, 0);
            wheelFrontRight.transform.localEulerAngles = new Vector3(0, -210, 0);
            drivingWheel.transform.localEulerAngles = new Vector3(0, 0, 35);   
        }
        else if(Input.GetKeyUp(KeyCode.A)){
            wheelFrontLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
            wheelFrontRight.transform.localEulerAngles = new Vector3(0, 180, 0);
            drivingWheel.transform.localEulerAngles = new Vector3(0, 0, 0); 
        }


        if(Input.GetKey(KeyCode.D)){
            wheelFrontLeft.transform.localEulerAngles = new Vector3(0, 210, 0);
            wheelFrontRight.transform.localEulerAngles = new Vector3(0, 210, 0);
            drivingWheel.transform.localEulerAngles = new Vector3(0, 0, -35); 
        }
        else if(Input.GetKeyUp(KeyCode.D)){
            wheelFrontLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
            wheelFrontRight.transform.localEulerAngles = new Vector3(0, 180, 0);
            drivingWheel.transform.localEulerAngles = new Vector3(0, 0, 0); 
        }

        // Space above speed 1 takes 1.4 on top of the coast step: from 20, one frame gives 18.16.
        if (Input.GetKey(KeyCode.Space) && runSpeed>1)
        {
            runSpeed -= acelerationSpeed * 7;
            BackLightLeft.SetActive(true);
            BackLightRight.SetActive(true);
        }
            
        // Under 6, S pins the speed at 5 with axis -1 for a steady 5 units per second backwards.
        // Above 6, it adds 0.44 to the coast step, so forward speed first falls 0.88 per frame.
        if(Input.GetKey(KeyCode.S)){
            if (runSpeed < 6)
            {
                
                runSpeed = 5;
                axis = -1;
                BackLightLeft.SetActive(true);
                BackLightRight.SetActive(true);
            }
            else
            {
                runSpeed -= acelerationSpeed * 2.2f;
                BackLightLeft.SetActive(true);
                BackLightRight.SetActive(true);
            }
        }
        // Lamps switch off only with S and Space both up.
        if (!Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.Space)){
            BackLightLeft.SetActive(false);
            BackLightRight.SetActive(false);
        }


        // Shows the rounded speed itself (7.6 → 8 km/h), and only while it is positive, so a
        // stopped car keeps its last reading.
        float displayResult = Mathf.Round(runSpeed);
        if (runSpeed > 0){
            displaySpeed.text = "Speed: " + displayResult + " km/h";
        }

        // Zeroes the small negatives the 0.44 step can leave (0.3 → -0.14), and leftovers under
        // 0.5 with W, S, A and D all up.
        if (runSpeed < 0 || !Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D) && runSpeed < 0.5f){
            runSpeed = 0;
        }
        

        // Each press enables the next camera of Default, Inside, Back, OutsideLeft, OutsideRight
        // and Top, then back to Default; charakter is hidden only in Inside. With none of them
        // enabled, nothing changes.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            if (cameraDefault.isActiveAndEnabled)
            {
                cameraDefault.enabled = false;
                cameraInside.enabled = true;
                cameraBack.enabled = false;
                cameraOutsideLeft.enabled = false;
                cameraOutsideRight.enabled = false;
                cameraTop.enabled = false;
                charakter.SetActive(false);

                
            }
            else if (cameraInside.isActiveAndEnabled)
            {
                cameraDefault.enabled = false;
                cameraInside.enabled = false;
                cameraBack.enabled = true;
                cameraOutsideLeft.enabled = false;
                cameraOutsideRight.enabled = false;
                cameraTop.enabled = false;
                charakter.SetActive(true);

            }
            else if (cameraBack.isActiveAndEnabled)
            {
                cameraDefault.enabled = false;
                cameraInside.enabled = false;
                cameraBack.enabled = false;
                cameraOutsideLeft.enabled = true;
                cameraOutsideRight.enabled = false;
                cameraTop.enabled = false;
                charakter.SetActive(true);

            }
            else if (cameraOutsideLeft.isActiveAndEnabled)
            {
                cameraDefault.enabled = false;
                cameraInside.enabled = false;
                cameraBack.enabled = false;
                cameraOutsideLeft.enabled = false;
                cameraOutsideRight.enabled = true;
                cameraTop.enabled = false;
                charakter.SetActive(true);

            }
            else if (cameraOutsideRight.isActiveAndEnabled)
            {
                cameraDefault.enabled = false;
                cameraInside.enabled = false;
                cameraBack.enabled = false;
                cameraOutsideLeft.enabled = false;
                cameraOutsideRight.enabled = false;
                cameraTop.enabled = true;
                charakter.SetActive(true);

            }
            else if (cameraTop.isActiveAndEnabled)
            {
                cameraDefault.enabled = true;
                cameraInside.enabled = false;
                cameraBack.enabled = false;
                cameraOutsideLeft.enabled = false;
                cameraOutsideRight.enabled = false;
                cameraTop.enabled = false;
                charakter.SetActive(true);

            }
        }



        // When W is up and axis is not -1, the car coasts forward at runSpeed: 4 units per second
        // at speed 4, also before any W press (axis 0).
        float translation = axis * runSpeed;
        float rotation = Input.GetAxis("Horizontal") * rotationSpeed;

        if(!Input.GetKey(KeyCode.W)){
            if(axis != -1){
                if(runSpeed > 0){
                    translation = runSpeed;
                }
                
            }
            
        }

        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;

        transform.Translate(0, 0, translation);

        // Turning needs speed above 2, and axis reverses it when backing up.
        if(runSpeed>2){
            transform.Rotate(0, axis*rotation, 0);
        }
        

        
        
    }
}
