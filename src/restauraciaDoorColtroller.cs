/*
 * Plays the open animation when any collider enters the trigger and the close animation when any
 * collider leaves it, with no tag check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restauraciaDoorColtroller : MonoBehaviour
{

    public Animator doorAni;

    void OnTriggerEnter(Collider other)
    {
        doorAni.Play("doorOpen");

    }

    void OnTriggerExit(Collider other)
    {
        doorAni.Play("doorClose");
    }
}
