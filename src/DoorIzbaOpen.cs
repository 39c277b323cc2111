/*
 * Toggles the izba door between its open and close animations while a collider stays in the
 * trigger and X and V are held together. isOpen records which animation played last and starts at
 * 0, so the first toggle opens the door.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorIzbaOpen : MonoBehaviour
{
    public Animator izbaDoorAnimation;

    int isOpen;
    float lastPress;

    void Start()
    {
        isOpen = 0;
    }

    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {

        if (Input.GetKey(KeyCode.X) && (Input.GetKey(KeyCode.V)) && (getStateDoor()))
        {

            if (lastPress <= Time.time)
            {
                // Sets a one-second cooldown, so holding the keys across frames toggles the door
                // at most once per second.
                lastPress = Time.time + 1;
                if (isOpen == 1)
                {

                    izbaDoorAnimation.Play("izbaClose");

                    isOpen = 0;
                }
                else if (isOpen == 0)
                {

                    izbaDoorAnimation.Play("izbaOpen");

                    isOpen = 1;
                }

            }

        }

    }

    private bool getStateDoor()
    {

        if (izbaDoorAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {

            return true;

        }

        return false;

    }
}
