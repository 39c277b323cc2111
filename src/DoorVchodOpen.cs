/*
 * Opens or closes the entrance door by playing vchodOpen or vchodClose while a collider stays in
 * the trigger, and flips the isOpen flag, which starts at 0.
 */
using UnityEngine;

public class DoorVchodOpen : MonoBehaviour
{
    public Animator doorOpenVchod;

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

        // All three conditions must hold: X and V are both down, the current layer-0 animation has
        // run past its full length, and the one-second cooldown has expired.
        if ((Input.GetKey(KeyCode.X) && (Input.GetKey(KeyCode.V))) && (getStateDoor()) && (lastPress <= Time.time))
            {
                 if(isOpen == 0)
                {
                       doorOpenVchod.Play("vchodOpen");
                       isOpen = 1;
                }
                 else if (isOpen == 1)
                {
                       doorOpenVchod.Play("vchodClose");
                       isOpen = 0;
                }

                   lastPress = Time.time + 1;
            }

       
            
        }

    private bool getStateDoor()
    {

        if (doorOpenVchod.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {

            return true;

        }

        return false;

    }
}
