/*
 * Hides every object tagged Rotate90Left at start by disabling its Renderer; the objects stay
 * active, and each must carry a Renderer.
 */
using UnityEngine;

public class InitRotate90Left : MonoBehaviour
{
    private GameObject[] taggedObjects;
    
    // Start is called before the first frame update
    void Start()
    {
        taggedObjects = GameObject.FindGameObjectsWithTag("Rotate90Left");  
        foreach (GameObject item in taggedObjects){
            item.GetComponent<Renderer>().enabled = false;
        }   
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
