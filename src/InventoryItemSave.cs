/*
 * Serializable record of an item's objectName, names and visibility, with no sprite or GameObject;
 * objectName is the key for finding the matching InvetoryItem again.
 */
using UnityEngine;
//invetory
[System.Serializable]
public class InventoryItemSave
{
	public string objectName;
    public string nameEn;
    public string nameSk;
    public bool isShow = true;
	
	public InventoryItemSave(string newObjectName, string newNameEn, string newNameSk, bool newIsShow){
		objectName = newObjectName;
        nameEn = newNameEn;
        nameSk = newNameSk;
        isShow = newIsShow;
	}

    public int CompareTo(InvetoryItem other) {
        return 1;
    }
}
