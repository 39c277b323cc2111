/*
 * Moves the car each frame from keys: W raises a shared speed, letting go or holding S or Space
 * lowers it, and S at low speed flips a direction sign into reverse. That speed then drives the
 * wheel spin, the brake lamps, the speed label and finally the forward move and yaw of this
 * transform. F1 steps the cameras through a fixed ring of six views. Calling setPosition and
 * raising setDefault stops the car and sets its yaw on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCarController : MonoBehaviour
{
    /// <summary>
    /// Per-frame step. Coasting and S take 2.2× of it and Space takes 7× (0.44 and 1.4 at 0.2).
    /// None of these steps is scaled by Time.deltaTime, so speed changes follow the frame rate.
    /// </summary>
    public float acelerationSpeed = 0.2f;
    public float rotationSpeed = 50f;

    /// <summary>
    /// Static, so it is shared by every instance and by other scripts.
    /// </summary>
    public static float runSpeed = 0;
    private float runSpeedBack;
    public static float maxSpeed = 50f;
    /// <summary>
    /// Direction sign: W sets 1 and S at low speed sets -1. It starts at 0 and keeps its last value
    /// after the keys are released.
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
        // Starts hidden; the camera cycle shows it in every view but the inside one.
        charakter.SetActive(false);

    }

    /// <summary>
    /// Only zeroes the speed and stores the angle; Update applies the yaw only on a frame where
    /// setDefault is true.
    /// </summary>
    public static void setPosition(float rotationAngle){
        runSpeed = 0;
        rotateDefault = rotationAngle;
    }
    void Update()
    {
        if(setDefault){
            runSpeed = 0;
            if(InventoryCollection.language == 1){
                displaySpeed.text = "Rýchlosť: 0 km/h";
            }
			else{
				displaySpeed.text = "Speed: 0 km/h";
			}
            transform.localEulerAngles = new Vector3(0, rotateDefault, 0);
           setDefault = false; 
        }

        // Releasing W coasts down 0.44 per frame, so 10 becomes 9.56. This can dip below zero (0.3
        // - 0.44 = -0.14), which the clamp below zeroes.
        if (Input.GetKey(KeyCode.W) && runSpeed < maxSpeed)
        {
            runSpeed += acelerationSpeed;
            axis = 1;

        }
        else if (runSpeed>0)
        {
            runSpeed -= acelerationSpeed * 2.2f;
        }

        // Wheels roll about local X at runSpeed × 20 degrees per second, negative for W and
        // positive for S; runSpeed 10 gives 200°/s.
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
        


        // Front wheels go to yaw -210 for A, 210 for D and back to 180 on release, with the
        // steering wheel at 35, -35 or 0. Setting whole angles replaces the X roll above while a
        // key is held, and with both keys held D wins.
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

        // Stacks with the coast step: Space alone at speed 10 leaves 10 - 0.44 - 1.4 = 8.16.
        if (Input.GetKey(KeyCode.Space) && runSpeed>1)
        {
            runSpeed -= acelerationSpeed * 7;
            BackLightLeft.SetActive(true);
            BackLightRight.SetActive(true);
        }
            
        // Below speed 6, S snaps the speed to 5 with axis -1, backing up at 5 units per second.
        // Above 6, S adds 0.44 to the coast step, giving 0.88 per frame until reverse starts.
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
        // Holding Space at speed 1 or less leaves the lamps as they were.
        if (!Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.Space)){
            BackLightLeft.SetActive(false);
            BackLightRight.SetActive(false);
        }


        // The label shows four times the rounded speed (12.4 → 48 km/h), and language 1 picks
        // Slovak. It is rewritten only while the speed is positive, so at a stop it keeps its last
        // text.
        float displayResult = Mathf.Round(runSpeed) * 4;
        if (runSpeed > 0){
            if(InventoryCollection.language == 1){
                displaySpeed.text = "Rýchlosť: " + displayResult + " km/h";
            }
			else{
				displaySpeed.text = "Speed: " + displayResult + " km/h";
			}
           
        }

        if (runSpeed < 0 || !Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D) && runSpeed < 0.5f){
            runSpeed = 0;
        }
        

        // Cycles Default → Inside → Back → OutsideLeft → OutsideRight → Top → Default with exactly
        // one camera enabled, hiding charakter only in Inside. If none of the six is enabled, F1
        // does nothing.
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



        // Without W and outside reverse, the car coasts forward at runSpeed: 10 units per second at
        // speed 10, as with W held, and also before any W press (axis 0).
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

        // No yaw at speed 2 or below. Multiplying by axis mirrors steering in reverse and cancels
        // it while axis is 0.
        if(runSpeed>2){
            transform.Rotate(0, axis*rotation, 0);
        }
        

        
        
    }
}
