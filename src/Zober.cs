/*
 * While the left mouse button is held, a "Pick"-tagged object clicked through the main camera is
 * parented to this object, so it follows this object's movement and rotation. Releasing the button
 * unparents it.
 */
using UnityEngine;

public class Zober : MonoBehaviour
{
    private GameObject hitObject;
    private GameObject mainCamera;
    public float distance;

    // Start is called before the first frame update
    void Start()
    {
        mainCamera = GameObject.FindWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        // The ray has no distance limit, so any tagged object under the cursor can be grabbed.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            if (hit.collider.gameObject.tag == "Pick")
            {
                hitObject = hit.collider.gameObject;
                hitObject.transform.parent = gameObject.transform;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (hitObject != null)
            {
                hitObject.transform.parent = null;
                hitObject = null;
            }
        }
    }
}
