/*
 * Pressing E casts a ray from the assigned camera through the mouse position. If it hits a
 * "Web"-tagged object within 3 units, that object's Renderer is toggled on or off. Only drawing is
 * switched, so the collider stays, and a later ray can hit the hidden object and show it again.
 */
using UnityEngine;

public class Visible : MonoBehaviour
{
    private GameObject mainCamera;
    GameObject p;
    public Camera myCamera;

    void Start()
    {
        mainCamera = GameObject.FindWithTag("MainCamera"); 
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E))
        {
            RaycastHit hit; 
            if (Physics.Raycast(myCamera.ScreenPointToRay(Input.mousePosition), out hit, 3))
            {
                if (hit.collider.gameObject.tag == "Web")
                {
                    p = hit.collider.gameObject;
                    // The hit object is expected to have a Renderer; its enabled state alone
                    // decides which way the toggle goes.
                    if (p.GetComponent<Renderer>().enabled == true)
                    {
                        p.GetComponent<Renderer>().enabled = false;
                    }
                    else
                    {
                        p.GetComponent<Renderer>().enabled = true;
                    }

                }
            }
        }
    }
}
