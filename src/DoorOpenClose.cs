/*
 * Toggles a door between open and close while any collider stays in this trigger and E is held. A
 * toggle also needs the one-second cooldown to have passed and the current animation to have
 * finished.
 */
using UnityEngine;

public class DoorOpenClose : MonoBehaviour
{

    public Animator animationDoor;

    private int isOpen;
    private float lastPress;

    // Start is called before the first frame update
    void Start()
    {
        isOpen = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if(Input.GetKey(KeyCode.E) && getStateDoor() && lastPress <= Time.time )
        {

            if(isOpen == 0)
            {
                animationDoor.Play("open");
                isOpen = 1;
                lastPress = Time.time  + 1;
            }else
            { 
                if(isOpen == 1)
                {   
                    animationDoor.Play("close");
                    isOpen = 0;
                    lastPress = Time.time  + 1;
                }
            }

        }
    }

    private bool getStateDoor()
    {
        // True once the current state on animator layer 0 has played past its end, which blocks
        // toggling mid-animation.
        return animationDoor.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f;
    }

}
