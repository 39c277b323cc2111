using UnityEngine;

public class DoorGunShopController : MonoBehaviour
{
    public Animator doorAnimation;
    
    // Start is called before the first frame update
    void Start()
    {

    
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        doorAnimation.Play("open");
    }

    void OnTriggerExit(Collider other)
    {
        doorAnimation.Play("close");
    }

}
