/*
 * Toggles a door between uniDoorOpen and uniDoorClose while a collider stays in the trigger, X and
 * V are held, the layer-0 animation has finished and the one-second cooldown has elapsed.
 */
using UnityEngine;
using UnityEngine.UI;

public class universalDoorController : MonoBehaviour
{
    public Animator uniDoorAnimation;

    /// <summary>
    /// isOpen is 0 or 1 and records the last animation played; because it starts at 0, the first
    /// toggle opens the door.
    /// </summary>
    int isOpen;
    float lastPress;

    void Start()
    {

        isOpen = 0;

    }

    private void OnTriggerStay(Collider other)
    {
        if (Input.GetKey(KeyCode.X) && (Input.GetKey(KeyCode.V)) && (getStateDoor()))
        {

            if (lastPress <= Time.time)
            {

                if (isOpen == 0 && getStateDoor())
                {

                    uniDoorAnimation.Play("uniDoorOpen");

                    isOpen = 1;
                    lastPress = Time.time + 1;
                }
                else if (isOpen == 1 && getStateDoor() && (lastPress <= Time.time))
                {

                    uniDoorAnimation.Play("uniDoorClose");

                    isOpen = 0;
                    lastPress = Time.time + 1;
                }
            }
        }
    }

    private bool getStateDoor()
    {

        if (uniDoorAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {

            return true;

        }

        return false;

    }
}
