/*
 * Hides every object tagged Rotate180 at start by disabling its Renderer, so the objects stay
 * active but invisible; each must carry a Renderer.
 */
using UnityEngine;

public class InitRotate180 : MonoBehaviour
{
    private GameObject[] taggedObjects;
    
    // Start is called before the first frame update
    void Start()
    {
        taggedObjects = GameObject.FindGameObjectsWithTag("Rotate180");  
        foreach (GameObject item in taggedObjects){
            item.GetComponent<Renderer>().enabled = false;
        }   
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
