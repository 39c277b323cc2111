/*
 * Toggles a pair of cemetery gate animations while a collider stays in this trigger and E or the
 * mouse button is held. isOpen records which pair was played last. A press counts only when both
 * animators have finished their current state and at least a second has passed since the last
 * toggle.
 */
using UnityEngine;

public class dorrCemeteryController : MonoBehaviour
{
    public Animator doorAnimationLeft;
    public Animator doorAnimationRight;
    private int isOpen;
    private float lastPress;

    void Start()
    {
        isOpen = 0;
    }

    void OnTriggerStay(Collider other)
    {

        if (Input.GetKey(KeyCode.E) || Input.GetKey(KeyCode.Mouse0))
        {
            if (isOpen == 0 && getStateDoorLeft() && getStateDoorRight() && lastPress <= Time.time)
            {

                // animacia otvorenie brany
                doorAnimationLeft.Play("doorLeftOpen");
                doorAnimationRight.Play("doorRightOpen");
                isOpen = 1;
                // A held key is polled on every physics step, so this cooldown blocks rapid
                // toggling. For example, opening at 5.0 s blocks closing until 6.0 s.
                lastPress = Time.time + 1.0f;
            }
            else
            {
                if (isOpen == 1 && getStateDoorLeft() && getStateDoorRight() && lastPress <= Time.time)
                {
                    // animacia zatvorenia brany
                    doorAnimationLeft.Play("doorLeftClose");
                    doorAnimationRight.Play("doorRightClose");
                    isOpen = 0;

                    lastPress = Time.time + 1.0f;
                }
            }

        }

    }

    bool getStateDoorLeft()
    {
        // A normalizedTime above 1 means the current state has played through at least once.
        return doorAnimationLeft.GetCurrentAnimatorStateInfo(0).normalizedTime > 1;
    }

    bool getStateDoorRight()
    {
        return doorAnimationRight.GetCurrentAnimatorStateInfo(0).normalizedTime > 1;
    }
}
