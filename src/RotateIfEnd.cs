/*
 * Turns this object about its vertical axis when it enters a trigger with one of several tags: 180
 * degrees for EndWall, Rotate180 or Car, -90 for Rotate90Left and 90 for Rotate90Right.
 */
using UnityEngine;

public class RotateIfEnd : MonoBehaviour
{
    private Animator anim; 

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("EndWall") || other.gameObject.CompareTag("Rotate180"))
        {
            anim.transform.Rotate(new Vector3(0, 180, 0));
        }
        if (other.gameObject.CompareTag("Rotate90Left"))
        {
            // 270-360 equals -90, a quarter turn to the left.
            anim.transform.Rotate(new Vector3(0, 270-360, 0));
        }
        if (other.gameObject.CompareTag("Rotate90Right"))
        {
            anim.transform.Rotate(new Vector3(0, 90, 0));
        }
        if (other.gameObject.CompareTag("Car"))
        {
            anim.transform.Rotate(new Vector3(0, 180, 0));
        }
    }
}
