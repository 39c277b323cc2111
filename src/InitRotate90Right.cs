/*
 * Hides every object tagged Rotate90Right at start by disabling its Renderer; the objects stay
 * active, and each must carry a Renderer.
 */
using UnityEngine;

public class InitRotate90Right : MonoBehaviour
{
    private GameObject[] taggedObjects;
    
    // Start is called before the first frame update
    void Start()
    {
        taggedObjects = GameObject.FindGameObjectsWithTag("Rotate90Right");  
        foreach (GameObject item in taggedObjects){
            item.GetComponent<Renderer>().enabled = false;
        }   
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
