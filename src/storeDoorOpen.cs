using UnityEngine;
using UnityEngine.SceneManagement;

public class storeDoorOpen : MonoBehaviour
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

        animationDoor.Play("doorOpen");
    }

    void OnTriggerExit(Collider other)
    {
        animationDoor.Play("doorClose");
    }
}
