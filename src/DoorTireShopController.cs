using UnityEngine;

public class DoorTireShopController : MonoBehaviour
{

    public Animator doorAnimation;

    // Use this for initialization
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
