/*
 * Gives an object mouse-look and WASD movement. Yaw and pitch are kept in fields and updated from
 * the mouse axes. Pitch is clamped to plus or minus mouseAngle, and the result is written back as
 * a full rotation each frame. The keys move the object along its current right and forward axes at
 * speed units per second.
 */
using UnityEngine;

public class PlayerFirstPersonController : MonoBehaviour
{
    public float mouseSensitivity=20;
    public float mouseAngle = 80;
    private float rotateY;
    private float rotateX;
    public float speed=4;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 rotation = transform.localRotation.eulerAngles;
        rotateY = rotation.y;
        // Euler angles come back in the range 0 to 360, so a pitch of 350 becomes -10 and the
        // clamp range stays continuous around zero.
        rotateX = rotation.x > 180 ? rotation.x - 360 : rotation.x;

    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = -Input.GetAxis("Mouse Y");
        rotateY += mouseX * mouseSensitivity;
        // Unlike the movement below, the mouse change is not multiplied by deltaTime. With
        // sensitivity 20, a mouse delta of 0.5 turns 10 degrees.
        rotateX += mouseY * mouseSensitivity;
        rotateX = Mathf.Clamp(rotateX, -mouseAngle, mouseAngle);
        Quaternion localRotation = Quaternion.Euler(rotateX, rotateY, 0);
        transform.rotation = localRotation;

        //pohyb  
        if (Input.GetKey(KeyCode.A))
        {
            transform.position += transform.right * -speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.W))
        {
            // forward includes the pitch, so holding W while looking up also moves the object
            // upward.
            transform.position += transform.forward * speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.position += transform.forward * -speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += transform.right * speed * Time.deltaTime;
        }
    }
}
