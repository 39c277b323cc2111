/*
 * Spins the object about its local Z axis at 90 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class RotateMillWheel : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, Time.deltaTime * 90));       
    }
}
