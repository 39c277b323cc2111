/*
 * Mouse look. Awake locks and hides the cursor. Each frame, while CanvasGame is active, the player
 * is not in a car and neither canvas1 nor canvas2 is shown, horizontal mouse motion turns
 * playerBody and vertical motion tilts this camera.
 */
using UnityEngine;

public class PlayerLook : MonoBehaviour {

    public Transform playerBody;

    /// <summary>
    /// Running total of pitch in degrees, kept separately because eulerAngles reports values
    /// wrapped into 0 to 360, which cannot be compared against ±90.
    /// </summary>
    float xAxisClamp;
    public float mouseSensitivity = 2f;

    GameObject canvasGame;
    public GameObject canvas1;
    public GameObject canvas2;

    void Start(){
        canvasGame = GameObject.Find("CanvasGame");
    }

    void Awake() {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update () 
    {   
        if(canvasGame.activeSelf && !SwitchCarController.isInCar && !canvas1.activeSelf && !canvas2.activeSelf){
             RotateCamera();   
        }
    }

    void RotateCamera()
    {
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        float rotAmountX= mouseX * mouseSensitivity; 
        float rotAmountY= mouseY * mouseSensitivity;

        xAxisClamp -= rotAmountY;

        Vector3 camRotation = transform.rotation.eulerAngles;
        Vector3 playerRot = playerBody.rotation.eulerAngles;

        camRotation.x -= rotAmountY;
        // Zeroing z removes any roll from the camera.
        camRotation.z = 0;
        playerRot.y += rotAmountX;

        // Example: at 85 with a mouse Y of -3 and sensitivity 2, the total becomes 91, so it is
        // held at 90, looking straight down; 270 equals -90, looking straight up.
        if(xAxisClamp > 90)
        {
            xAxisClamp = 90;
            camRotation.x = 90;

        }
        else if (xAxisClamp < -90)
        {
            xAxisClamp = -90;
            camRotation.x = 270;
        }

        transform.rotation = Quaternion.Euler(camRotation);
        playerBody.rotation = Quaternion.Euler(playerRot);
    }
}
