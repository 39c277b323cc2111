/*
 * Toggles the bathroom door between bathroomOpen and bathroomClose while a collider stays in the
 * trigger and X and V are both held. isOpen starts at 0, so the first toggle opens the door.
 */
using UnityEngine;
using UnityEngine.UI;

public class bathroomDoor : MonoBehaviour
{
    public Animator animationDoor;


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

        // getStateDoor requires the current layer-0 animation to have played past its full length,
        // so a toggle cannot interrupt an open or close that is still running.
        if (Input.GetKey(KeyCode.X) && (Input.GetKey(KeyCode.V)) && (getStateDoor()))
        {

            // Each toggle pushes lastPress one second ahead, which limits toggles to one per
            // second.
            if (lastPress <= Time.time)
            {
                
                if (isOpen == 0)
                {

                    animationDoor.Play("bathroomOpen");

                    isOpen = 1;
                    lastPress = Time.time + 1;
                }
                else if (isOpen == 1)
                {

                    animationDoor.Play("bathroomClose");

                    isOpen = 0;
                    lastPress = Time.time + 1;
                }

            }

        }

    }

    private bool getStateDoor()
    {

        if (animationDoor.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {

            return true;

        }

        return false;

    }
}
