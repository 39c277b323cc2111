/*
 * Pressing E casts a ray from myCamera through the mouse cursor, up to 3 units, and toggles the
 * Renderer of a hit object tagged "Web". Only rendering is switched, so the collider stays and the
 * same object can be hit again to show it.
 */
using UnityEngine;

public class Visible : MonoBehaviour
{
    private GameObject mainCamera;
    GameObject hitObject;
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
                    hitObject = hit.collider.gameObject;
                    if (hitObject.GetComponent<Renderer>().enabled == true)
                    {
                        hitObject.GetComponent<Renderer>().enabled = false;
                    }
                    else
                    {
                        hitObject.GetComponent<Renderer>().enabled = true;
                    }

                }
            }
        }
    }
}
