/*
 * Moves the first-person character with a CharacterController and mirrors its transform into
 * static fields. Other scripts can read those fields, or rewrite them through setPlayerPosition to
 * teleport the player. Each Update first walks the player unless SwitchCarController reports being
 * in a car, then applies any pending teleport, then copies the current position and rotation back
 * into the statics.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
    /// <summary>
    /// Static, so it points at the controller of whichever PlayerMove ran Awake last.
    /// </summary>
    public static CharacterController charControl;
    public GameObject playerObject;
    GameObject canvasGame;

    public static float playerPositionX = 10f;
    public static float playerPositionY = 10f;
    public static float playerPositionZ = 10f;

    public static float playerRotationX;
    public static float playerRotationY;
    public static float playerRotationZ;

    public float walkSpeed = 8.0f;
    public float runSpeed = 14f;

    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    private Vector3 moveDirection = Vector3.zero;

    void Start(){
         canvasGame = GameObject.Find("CanvasGame");

    }

    void Awake()
    {
        charControl = GetComponent<CharacterController>();
    }

    /// <summary>
    /// Set by setPlayerPosition and cleared once the stored values are applied, so each request
    /// moves the player one time.
    /// </summary>
    public static bool isUpdatedPosition = false;

    void Update(){
        if(!SwitchCarController.isInCar){
            MovePlayer();
        }
        // Must run before savePlayerPosition; in the other order, the requested values would be
        // overwritten by the current transform before being applied.
        if(isUpdatedPosition){
            playerObject.transform.position = new Vector3(playerPositionX, playerPositionY, playerPositionZ);
            playerObject.transform.localEulerAngles = new Vector3(playerRotationX, playerRotationY, playerRotationZ);
            isUpdatedPosition = false;
        }

        savePlayerPosition();
    }

    void MovePlayer(){
        // Input is read only on the ground; in the air moveDirection keeps its last horizontal
        // value, so a jump carries its momentum.
        if (charControl.isGrounded)
        {   
            float speed;
            if (Input.GetKey(KeyCode.LeftShift))
            {
                speed = runSpeed;
            }
            else
            {
                speed = walkSpeed;
            }
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

            // Turns the input from local to world space, so Vertical moves along the direction the
            // player faces.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            if (Input.GetButton("Jump")){
                moveDirection.y = jumpSpeed;
            }
        }
        // Gravity accumulates every frame, on grounded frames too. With gravity 20 and a 0.02 s
        // frame, vertical speed drops by 0.4 per frame.
        moveDirection.y -= gravity * Time.deltaTime;
        // Multiplying velocity by the frame time gives this frame's displacement.
        charControl.Move(moveDirection * Time.deltaTime);
    }

    public void savePlayerPosition(){
        playerPositionX = playerObject.transform.position.x;
        playerPositionY = playerObject.transform.position.y;
        playerPositionZ = playerObject.transform.position.z;
        playerRotationX = playerObject.transform.localEulerAngles.x;
        playerRotationY = playerObject.transform.localEulerAngles.y;
        playerRotationZ = playerObject.transform.localEulerAngles.z;
    }

    public static void setPlayerPosition(float newPlayerPositionX, float newPlayerPositionY, float newPlayerPositionZ, float newPlayerRotationX, float newPlayerRotationY, float newPlayerRotationZ){
        playerPositionX = newPlayerPositionX;
        playerPositionY = newPlayerPositionY;
        playerPositionZ = newPlayerPositionZ;
        playerRotationX = newPlayerRotationX;
        playerRotationY = newPlayerRotationY;
        playerRotationZ = newPlayerRotationZ;
        isUpdatedPosition = true;
    }
}
