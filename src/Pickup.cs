/*
 * Picks up a "Pick"-tagged object hit by a ray from this transform when Fire1 is pressed, and
 * holds it holdRange units in front every frame until the next Fire1 press. While held, the object
 * is parented to this transform's parent and made kinematic. Releasing clears its parent and turns
 * physics back on.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public float pickupRange = 2;
    public float holdRange = 2;
    bool holdingObject = false;
    GameObject heldObject;

    void Update()
    {

        if(holdingObject == false)
        {
            // check input and enter if clicked
            RaycastHit hit;
            if(Physics.Raycast(transform.position, transform.forward, out hit, pickupRange) && Input.GetButtonDown("Fire1") && hit.collider.tag == "Pick")
            {
                hit.collider.transform.parent = transform.parent;
                // The picked object is expected to have a Rigidbody, whose kinematic flag is
                // switched here and again on release.
                hit.collider.GetComponent<Rigidbody>().isKinematic = true;
                Vector3 pos = transform.position;
                pos += transform.forward * holdRange;
                hit.collider.transform.position = pos;
                

                heldObject = hit.collider.gameObject;

                holdingObject = true;

            }
        }
        else {
            // move object infront of us
            Vector3 pos = transform.position;
            pos += transform.forward * holdRange;
            heldObject.transform.position = pos;


            // The press that picked the object up was handled in the other branch, so release
            // needs a later press. This makes Fire1 a toggle, not hold-to-carry.
            if (Input.GetButtonDown("Fire1"))
            {
                heldObject.GetComponent<Rigidbody>().isKinematic = false;
                heldObject.transform.parent = null;
                holdingObject = false;

            }
        }

    }

}
