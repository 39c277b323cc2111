using UnityEngine;
//invetory

public class InvetoryUse : MonoBehaviour
{
    public string itemUseName;
    private bool inTrigger;

    // the player in the trigger is seen on each physics step, the key press once a frame in Update
    private void FixedUpdate() {
        inTrigger = false;
    }

    private void OnTriggerStay(Collider other) {
        if (other.tag == "FirstPerson") inTrigger = true;
    }

    private void Update() {
        if (inTrigger && InventoryCollection.activeItem == itemUseName && Input.GetKeyDown(KeyCode.E)) {
            Debug.Log("door open");
            transform.Rotate(new Vector3(0, 90f, 0));
            InventoryCollection.isDeleteItemIndex = true;
            InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;
        }
    }
}
