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
        other.gameObject.SetActive(true);
    }

    void OnTriggerExit(Collider other)
    {
        other.gameObject.SetActive(false);
    }

}
