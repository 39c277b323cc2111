/*
 * Lets the player click to grab an object tagged "Pick" and hold it in front of the main camera
 * until the mouse button is released. Update switches modes on the carrying flag: while free it
 * raycasts on mouse-down, and while carrying it repositions the object each frame and then checks
 * for mouse-up.
 */
using UnityEngine;

public class PickUpObject : MonoBehaviour
{
    private GameObject mainCamera;
    private bool carrying;
    private GameObject carriedObject;

    public float distance;
    public float smooth;

    GameObject hitObject;

    public float pickupRange = 2;
    public GameObject raycastObject;

    

    public Vector3 fwd; 

   
    public Transform world;

    // Use this for initialization
    void Start()
    {
        mainCamera = GameObject.FindWithTag("MainCamera"); 
    }

    // Update is called once per frame
    void Update()
    {
        if (carrying)
        {
            carry(carriedObject);
            checkDrop();
        }
        else
        {
            pickup();
        }



    }

    void carry(GameObject o)
    {
        // The object is placed distance units along the camera's forward direction; distance 2
        // keeps it two units ahead of the camera every frame.
        o.transform.position = mainCamera.transform.position + mainCamera.transform.forward * distance;
    }

    void pickup()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit; 
            // The ray starts from this object's own transform, not the camera, and reaches at most
            // pickupRange units.
            if (Physics.Raycast(transform.position, transform.forward, out hit, pickupRange))
            {
                if (hit.collider.gameObject.tag == "Pick")
                {
                    hitObject = hit.collider.gameObject;
                    if (hitObject != null)
                    {
                        carrying = true;
                        carriedObject = hitObject;
                        if(hitObject.GetComponent<Rigidbody>() != null)
                        {
                            // A kinematic body is not moved by gravity or collisions, so physics
                            // does not fight the position writes made each frame in carry.
                            hitObject.GetComponent<Rigidbody>().isKinematic = true;
                        }
                        

                    }
                }
                }
            }
        }

    void checkDrop()
    {
        if (Input.GetMouseButtonUp(0))
        {
            dropObject();
        }
    }

    void dropObject()
    {
        carrying = false;
        if (carriedObject.GetComponent<Rigidbody>() != null)
        {
            // Restoring physics lets the dropped object fall from where it was last held.
            carriedObject.GetComponent<Rigidbody>().isKinematic = false;
        }
        
        carriedObject = null;
    }
}
