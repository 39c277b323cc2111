using UnityEngine;

public class loadDetails : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        foreach (Renderer shown in other.GetComponentsInChildren<Renderer>()) shown.enabled = true;
    }

    void OnTriggerExit(Collider other)
    {
        foreach (Renderer shown in other.GetComponentsInChildren<Renderer>()) shown.enabled = false;
    }

}
