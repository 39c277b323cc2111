using UnityEngine;

public class DoorConfectionersController : MonoBehaviour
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

    private void OnTriggerEnter(Collider other)
    {
        doorAnimation.Play("open");
    }
    private void OnTriggerExit(Collider other)
    {
        doorAnimation.Play("close");
    }
}
