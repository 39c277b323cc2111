/*
 * Free camera look and WASD movement. Yaw and pitch fields are updated from the mouse axes scaled
 * by sensitivity and deltaTime, and pitch is clamped to plus or minus clampAngle. The keys move
 * the object 2 units per second along its current right and forward axes. The cursor is hidden at
 * start.
 */
using UnityEngine;

public class freelook : MonoBehaviour
{
    public float mouseSensitivity = 100;
    public float clampAngle = 80;
    private float rotY;
    private float rotX;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 rotation = transform.localRotation.eulerAngles;
        rotY = rotation.y;
        // A stored pitch of 350 becomes -10, so the clamp works across zero.
        rotX = rotation.x > 180 ? rotation.x - 360 : rotation.x;

        Cursor.visible = false;


    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = -Input.GetAxis("Mouse Y");
        // With sensitivity 100 at 60 frames per second, a mouse delta of 1 turns 100 * 1 / 60,
        // about 1.7 degrees.
        rotY += mouseX * mouseSensitivity * Time.deltaTime;
        rotX += mouseY * mouseSensitivity * Time.deltaTime;
        rotX = Mathf.Clamp(rotX, -clampAngle, clampAngle);
        Quaternion localRotation = Quaternion.Euler(rotX, rotY, 0);

        transform.rotation = localRotation;

        //pohyb

        if (Input.GetKey(KeyCode.A))
        {
            transform.position += transform.right * -2 * Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.W))
        {
            transform.position += transform.forward * 2 * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.position += transform.forward * -2 * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += transform.right * 2 * Time.deltaTime;
        }
    }
}
