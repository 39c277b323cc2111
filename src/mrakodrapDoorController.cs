/*
 * Plays doorOpen when any collider enters the trigger and doorClose when any collider leaves it;
 * no tag is checked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mrakodrapDoorController : MonoBehaviour
{

    public Animator doorAnimation;

    void OnTriggerEnter(Collider other)
    {
        doorAnimation.Play("doorOpen");

    }

    void OnTriggerExit(Collider other)
    {
        doorAnimation.Play("doorClose");
    }
}
