using UnityEngine;

public class DoorInOpen : MonoBehaviour
{

    public Animator animationDoor;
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

        animationDoor.Play("doorInOpen");
    }

    void OnTriggerExit(Collider other)
    {
        animationDoor.Play("doorInClose");

    }
}
