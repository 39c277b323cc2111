/*
 * Opens or closes the police door while a collider stays in this trigger and E or the mouse button
 * is held, alternating according to isOpenPoliceDoor. A toggle needs the animator's current state
 * to have finished playing and one second to have passed since the previous toggle.
 */
using UnityEngine;

public class policeDoorAnimationController : MonoBehaviour {

    public Animator animationDoorPolice;
    private int isOpenPoliceDoor;
    private float lastPress;

    void Start()
    {
        isOpenPoliceDoor = 0;
    }

    void OnTriggerStay(Collider other)
    {


        if (Input.GetKey(KeyCode.E) || Input.GetKey(KeyCode.Mouse0))
        {

            if (getStateDoor() && lastPress <= Time.time)
            {
                if (isOpenPoliceDoor == 1)
                {
                    animationDoorPolice.Play("policeDoorClose");

                    isOpenPoliceDoor = 0;

                    // Sets the one-second cooldown. Without it, a held key would flip the door on
                    // every physics step.
                    lastPress = Time.time + 1.0f;
                }
                else
                {
                    if (isOpenPoliceDoor == 0 && getStateDoor() && lastPress <= Time.time)
                    {
                        animationDoorPolice.Play("policeDoorOpen");
                        isOpenPoliceDoor = 1;
                        lastPress = Time.time + 1.0f;
                    }
                }

            }

        }

    }

    bool getStateDoor()
    {
        return animationDoorPolice.GetCurrentAnimatorStateInfo(0).normalizedTime > 1;
    }
}
