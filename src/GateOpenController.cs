using UnityEngine;

public class GateOpenController : MonoBehaviour {

    public string itemUseName;
    public string itemUseName2;
    public Animator doorCemeteryAni;

	 void OnTriggerStay(Collider other)
    {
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
