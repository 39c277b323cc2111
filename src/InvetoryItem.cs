/*
 * Component on each collectable object, holding its names, slot sprite and an isShow flag that
 * InventoryCollection sets false on pickup. objectName links it to its InventoryItemSave entry. At
 * start it deactivates the init object.
 */
using UnityEngine;
//invetory
public class InvetoryItem : MonoBehaviour
{
    public string objectName;
    public string nameEn;
    public string nameSk;
    public Sprite image;
    public GameObject object3D;
    public GameObject init;
    public bool isShow = true;

    public InvetoryItem(string newObjectName, string newNameEn, string newNameSk, Sprite newImage, GameObject newObject3D, bool newIsShow)
    {
        objectName = newObjectName;
        nameEn = newNameEn;
        nameSk = newNameSk;
        if (newImage != null) {
            image = newImage;
        }
        if (newObject3D != null) {
            object3D = newObject3D;
        }
        isShow = newIsShow;
    }

    //pre sorting order
    public int CompareTo(InvetoryItem other) {
        return 1;
    }

    void Start()
    {
    	init.SetActive(false);
    }
}
