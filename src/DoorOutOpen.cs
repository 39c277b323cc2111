using UnityEngine;

public class DoorOutOpen : MonoBehaviour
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

        animationDoor.Play("doorOutOpen");
    }

    void OnTriggerExit(Collider other)
    {
        animationDoor.Play("doorOutClose");
    }
}
