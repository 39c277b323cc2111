/*
 * Opens the cemetery gate when a collider is inside its trigger and E or the mouse button is
 * pressed. With itemUseName or itemUseName2 active, the press plays the opening animation,
 * requests removal of that item through InventoryCollection and records the find_cemetery_key
 * task. The second check runs apart from the item branch, so once that task reads as completed,
 * any later press inside the trigger replays the opening animation without an item.
 */
using UnityEngine;

public class GateOpenController : MonoBehaviour {

    public string itemUseName;
    public string itemUseName2;
    public Animator doorCemeteryAni;
    private bool inTrigger;

    // the trigger is seen on each physics step, the key press once a frame in Update
    void FixedUpdate()
    {
        inTrigger = false;
    }

	 void OnTriggerStay(Collider other)
    {
        inTrigger = true;
    }

    void Update()
    {
        if (!inTrigger) return;
        if (InventoryCollection.activeItem == itemUseName || InventoryCollection.activeItem == itemUseName2 )
        {
            if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
            {
                doorCemeteryAni.Play("CemeteryDoorOpen");
                InventoryCollection.isDeleteItemIndex = true;
                InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;

                ActivityCollection.setTaskCompleted("find_cemetery_key", false);
                // animacia otvorenia brany
            }
        }

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (ActivityCollection.checkIsTaskComleted("find_cemetery_key"))
            {
                doorCemeteryAni.Play("CemeteryDoorOpen");
            }
        }
    }
}
