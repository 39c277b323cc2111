/*
 * Plays doorOpen when any collider enters this trigger and doorClose when one leaves it.
 */
using UnityEngine;

public class chinaFoodAnimationController : MonoBehaviour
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
