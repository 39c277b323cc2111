/*
 * Opens and closes a house door while a collider stays in its trigger and E or the left mouse
 * button is held. Opening needs the house key as the active item, an earlier unlock by this door,
 * or the find_your_home task checked as completed. Using the key consumes it once and unlocks the
 * door for later.
 */
using UnityEngine;

public class doorOpen : MonoBehaviour
{
    public Animator animationDoor;

    private int isOpen;
    private float lastPress;

    private bool isUnlocked;

    // Start is called before the first frame update
    void Start()
    {
        isOpen = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if(Input.GetKey(KeyCode.E) || Input.GetKey(KeyCode.Mouse0))
        {
            // Waits for the current animation to finish and for the one-second cooldown set by the
            // last toggle.
            if(getStateDoor() && lastPress <= Time.time )
            {   

                if(InventoryCollection.activeItem == "house_key" || isUnlocked || ActivityCollection.checkIsTaskComleted("find_your_home") )
                {

                    if(isOpen == 0)
                    {
                        animationDoor.Play("doorOpen");
                        isOpen = 1;
                        lastPress = Time.time  + 1;

                        //DELETE ITEM
                        if(InventoryCollection.activeItem == "house_key")
                        {
                            // Flags the held key slot for deletion and records the unlock so the
                            // key is no longer needed at this door.
                            InventoryCollection.isDeleteItemIndex = true;
                            InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;
                            isUnlocked = true;

                            //PLUS TASK
                            ActivityCollection.setTaskCompleted("find_your_home",false);
                        }

                    }else
                    { 
                        if(isOpen == 1 && getStateDoor() && lastPress <= Time.time)
                        {   
                            animationDoor.Play("doorClose");
                            isOpen = 0;
                            lastPress = Time.time + 1;
                        }
                    }

                }

            }
        }
    }

    private bool getStateDoor()
    {
        return animationDoor.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f;
    }

}
