/*
 * Plays the doorOpen animation state when any collider enters this trigger and doorClose when one
 * leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class doorAnimationController : MonoBehaviour
{
    /// <summary>
    /// The door ani.
    /// </summary>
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
