/*
 * Toggles a full-screen map with the M key. The map camera and map are shown or hidden together,
 * and the cursor is freed while the map is open and locked again when it closes. The map data and
 * pointer objects are switched on at start and left on.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    public GameObject map;
    public GameObject mapCamera;
    public GameObject mapData;
    public GameObject mapPointer;

    // Start is called before the first frame update
    void Start()
    {
        map.SetActive(false);
        mapCamera.SetActive(false);
        mapData.SetActive(true);
        mapPointer.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            if (map.activeSelf)
            {
                mapCamera.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
                map.SetActive(false);   
            } else
            {
                mapCamera.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                map.SetActive(true);
            }
        }
    }
}
