using UnityEngine;
//invetory

public class InvetoryUse : MonoBehaviour
{
    public string itemUseName;

    private void OnTriggerStay(Collider other) {
        if (InventoryCollection.activeItem == itemUseName && Input.GetKeyDown(KeyCode.E)) {
            Debug.Log("door open");
            transform.Rotate(new Vector3(0, 90f, 0));
            InventoryCollection.isDeleteItemIndex = true;
            InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;
        }
    }
}
