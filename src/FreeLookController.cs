/*
 * Turns mouse motion into yaw and pitch for this object and moves it with W, A, S and D along the
 * way it currently faces. Start seeds the stored angles from the starting rotation and hides the
 * cursor. Update then adds frame-scaled mouse deltas, clamps the pitch and rebuilds the rotation
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeLookController : MonoBehaviour
{
    public float mouseSensitivity = 100.0f;
    public float clampAngle = 80.0f;

    private float rotY = 0.0f;
    private float rotX = 0.0f;

    void Start()
    {
        Vector3 rot = transform.localRotation.eulerAngles;
        rotY = rot.y;
        rotX = rot.x > 180 ? rot.x - 360 : rot.x;
        Cursor.visible = false;
    }
    
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X");
        // Mouse Y is negated so moving the mouse up lowers rotX, which tilts the view upward.
        float mouseY = -Input.GetAxis("Mouse Y");

        rotY += mouseX * mouseSensitivity * Time.deltaTime;
        rotX += mouseY * mouseSensitivity * Time.deltaTime;

        // With the default clampAngle of 80, pitch stays between -80 and 80 degrees, while yaw
        // keeps growing without limit.
        rotX = Mathf.Clamp(rotX, -clampAngle, clampAngle);

        Quaternion localRotation = Quaternion.Euler(rotX, rotY, 0.0f);
        transform.rotation = localRotation;

        if (Input.GetKey(KeyCode.A))
        {
            // Each key moves 10 units per second along the current facing, and held keys add
            // together, so A with W moves diagonally.
            transform.position = transform.position+transform.right * -10f * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.W))
        {
            transform.position = transform.position+transform.forward * 10f * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.position = transform.position+transform.forward * -10f * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position = transform.position+transform.right * 10f * Time.deltaTime;
        }
    }
}
