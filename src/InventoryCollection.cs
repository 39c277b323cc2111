/*
 * Keeps the player's item list for a Unity scene, with up to ten items drawn in on-screen slots.
 * Each frame, Update selects the active item from number keys or the scroll wheel, raycasts from
 * the screen centre to pick up tagged objects, and runs requests that other code leaves in static
 * fields (getItemByVar, getItemByVar2, isAddSave, isDeleteItemIndex). invetoryItem holds the scene
 * components and invetoryItemSave holds matching save records, kept in step by index. Static
 * get/set methods let save code read or replace the held-item records and a snapshot of every
 * item's visibility.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class InventoryCollection : MonoBehaviour
{
	/// <summary>
	/// Scene components currently held; list order is slot order, and index i here must match index
	/// i in invetoryItemSave because deleteItem removes the same index from both.
	/// </summary>
	public List<InvetoryItem> invetoryItem = new List<InvetoryItem>();
	/// <summary>
	/// Static so that static save methods can read and replace it without an instance; each entry
	/// is made when an item is picked up or granted.
	/// </summary>
	public static List<InventoryItemSave> invetoryItemSave = new List<InventoryItemSave>();
	/// <summary>
	/// Visibility snapshot of every InvetoryItem in loaded scenes, filled by loadAllItems and
	/// applied by setListDataActive.
	/// </summary>
	public static List<InventoryItemSave> inventoryItemActive = new List<InventoryItemSave>();
	public Text cursorText;
    public Text cursorTextHit;
    public Image cursorImage;
    public Sprite transparentImage;
    /// <summary>
    /// objectName of the selected item; set to an empty string when an item is deleted.
    /// </summary>
    public static string activeItem;
    /// <summary>
    /// Set by other code together with deleteItemIndex; Update then removes that index and clears
    /// the flag.
    /// </summary>
    public static bool isDeleteItemIndex = false;
    public static int deleteItemIndex;

    /// <summary>
    /// Zero-based slot of the selected item: key 1 maps to 0 and key 0 maps to 9.
    /// </summary>
    public static int activeItemIndex = 0;

    /// <summary>
    /// A value of 1 selects the nameSk texts and the "Peniaze: " label; any other value selects
    /// nameEn and "Cash: ".
    /// </summary>
    public static int language = 1;
	public static int speedDialogue = 10;
	public static float setVolume = 0.04f;
	/// <summary>
	/// Maximum raycast distance, in world units, for picking up items.
	/// </summary>
	public static int hitSize = 15;
	public static int hitSizeInfo = 5;
	
    public GameObject canvasGame;
    public GameObject canvasExit;
    public Text cashText;
    public static double cash = 0f;

    /// <summary>
    /// Set when an item is added this frame; the check further down redraws the slots, then clears
    /// it.
    /// </summary>
    public bool isAdd;

    /// <summary>
    /// Set by setListData so the next Update rebuilds the held items from replaced save records.
    /// </summary>
    public static bool isAddSave = false;
    public static string getItemByVar;
    public static string getItemByVar2;

    /// <summary>
    /// Slot fields slot1 to slot9 show list positions 1 to 9; slot0 shows the tenth item, matching
    /// the 0 key.
    /// </summary>
    public Text slot1name;
    public Image slot1image;
    public Text slot2name;
    public Image slot2image;
    public Text slot3name;
    public Image slot3image;
    public Text slot4name;
    public Image slot4image;
    public Text slot5name;
    public Image slot5image;
    public Text slot6name;
    public Image slot6image;
    public Text slot7name;
    public Image slot7image;
    public Text slot8name;
    public Image slot8image;
    public Text slot9name;
    public Image slot9image;
    public Text slot0name;
    public Image slot0image;

    public Camera myCamera;

    /// <summary>
    /// Instance accessor for the static language value.
    /// </summary>
    public int getLanguage(){
        return language;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so changes to cash or language appear without any explicit
        // refresh.
        if(language == 1) cashText.text = "Peniaze: " + cash.ToString();
        else cashText.text = "Cash: " + cash.ToString();

        // Each number key selects a fixed index, and the Count check skips keys whose slot is
        // empty, so indexing cannot go out of range.
        if (Input.GetKeyDown(KeyCode.Alpha1) && invetoryItem.Count > 0)
        {
            Debug.Log("alpha1");
            InvetoryItem itemActive = invetoryItem[0];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 0;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && invetoryItem.Count > 1)
        {
            InvetoryItem itemActive = invetoryItem[1];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 1;
        }

        if (Input.GetKeyDown(KeyCode.Alpha3) && invetoryItem.Count > 2)
        {
            InvetoryItem itemActive = invetoryItem[2];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 2;
        }

        if (Input.GetKeyDown(KeyCode.Alpha4) && invetoryItem.Count > 3)
        {
            InvetoryItem itemActive = invetoryItem[3];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 3;
        }

        if (Input.GetKeyDown(KeyCode.Alpha5) && invetoryItem.Count > 4)
        {
            InvetoryItem itemActive = invetoryItem[4];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 4;
        }

        if (Input.GetKeyDown(KeyCode.Alpha6) && invetoryItem.Count > 5)
        {
            InvetoryItem itemActive = invetoryItem[5];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 5;
        }

        if (Input.GetKeyDown(KeyCode.Alpha7) && invetoryItem.Count > 6)
        {
            InvetoryItem itemActive = invetoryItem[6];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 6;
        }

        if (Input.GetKeyDown(KeyCode.Alpha8) && invetoryItem.Count > 7)
        {
            InvetoryItem itemActive = invetoryItem[7];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 7;
        }

        if (Input.GetKeyDown(KeyCode.Alpha9) && invetoryItem.Count > 8)
        {
            InvetoryItem itemActive = invetoryItem[8];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 8;
        }

        if (Input.GetKeyDown(KeyCode.Alpha0) && invetoryItem.Count > 9)
        {
            InvetoryItem itemActive = invetoryItem[9];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
            activeItemIndex = 9;
        }

        // Scrolling down (negative axis), Equals or keypad plus moves one slot forward, stopping
        // at the last item. With 3 items and index 2 the index stays 2 and item 2 is shown again.
        if ((Input.GetKeyDown(KeyCode.Equals) || Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown(KeyCode.KeypadPlus)) && invetoryItem.Count > 0)
        {
            if (activeItemIndex + 1 <= invetoryItem.Count - 1) {
                activeItemIndex++;
            }
            InvetoryItem itemActive = invetoryItem[activeItemIndex];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
        }

        // Scrolling up, Minus or keypad minus moves one slot back, stopping at index 0.
        if ((Input.GetKeyDown(KeyCode.Minus) || Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown(KeyCode.KeypadMinus)) && invetoryItem.Count > 0)
        {
            if (activeItemIndex - 1 >= 0) {
                activeItemIndex--;
            }
            InvetoryItem itemActive = invetoryItem[activeItemIndex];
            cursorImage.sprite = itemActive.image;
            if(language == 1) cursorText.text = itemActive.nameSk;
            else cursorText.text = itemActive.nameEn;
            activeItem = itemActive.objectName;
        }

        // The same press that clears the cursor display can also pick up an item below, so after a
        // pickup the cursor stays blank until a slot is selected.
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            cursorImage.sprite = transparentImage;
            cursorText.text = "";
        }

        Ray ray;
        // Ray through the centre of the viewport (0.5, 0.5), used as a crosshair.
        ray = myCamera.ViewportPointToRay (new Vector3(0.5f, 0.5f, 0));
		Debug.DrawRay(transform.position, transform.forward * 5, Color.blue);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, hitSize))
        {
            // Any object with this tag must also carry an InvetoryItem component, because
            // GetComponent is used without a check.
            if(hit.collider.gameObject.tag == "InventoryItem"){

                if(language == 1) cursorTextHit.text = hit.collider.gameObject.GetComponent<InvetoryItem>().nameSk;
                else cursorTextHit.text = hit.collider.gameObject.GetComponent<InvetoryItem>().nameEn;

                if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
                {
                    InvetoryItem itemActive = hit.collider.gameObject.GetComponent<InvetoryItem>();

                    invetoryItem.Add(itemActive);
                    // The save record is built before isShow is cleared, so it stores the
                    // visibility the item had in the scene.
                    InventoryItemSave itemSave = new InventoryItemSave(itemActive.objectName, itemActive.nameEn, itemActive.nameSk, itemActive.isShow);
                    invetoryItemSave.Add(itemSave);

                    itemActive.isShow = false;
                    // Deactivating the object hides it in the scene. FindObjectsOfTypeAll still
                    // finds it later, so load code can find it again.
                    itemActive.gameObject.SetActive(false);
                    isAdd = true;
                }
            }
            else {
                cursorTextHit.text = "";
            }
        }
        else {
            cursorTextHit.text = "";
        }

        // Runs before the getItemByVar checks below. An item granted there sets isAdd after this
        // check, so its slot redraw waits until the next frame.
        if(isAdd){
            UpdateInventory();
            isAdd = false;
            // Sets ActivityCollection.save only after the slots are redrawn.
            ActivityCollection.save = true;
        }

        // Any value other than an empty string starts a search of all loaded InvetoryItem objects,
        // inactive ones included, for a matching objectName. A match is added the same way as a
        // pickup, and the request is then cleared.
        if(getItemByVar != ""){
            InvetoryItem[] itemAll = Resources.FindObjectsOfTypeAll<InvetoryItem>();
            foreach (InvetoryItem itemFound in itemAll){
                if(itemFound.objectName == getItemByVar){
                    invetoryItem.Add(itemFound);
                    InventoryItemSave itemSave = new InventoryItemSave(itemFound.objectName, itemFound.nameEn, itemFound.nameSk, itemFound.isShow);
                    invetoryItemSave.Add(itemSave);

                    itemFound.isShow = false;
                    itemFound.gameObject.SetActive(false);
                    isAdd = true;
                    getItemByVar = "";
                }
            }
        }

        // Second request field, handled the same way, so two items can be granted in the same
        // frame.
        if(getItemByVar2 != ""){
            InvetoryItem[] itemAll = Resources.FindObjectsOfTypeAll<InvetoryItem>();
            foreach (InvetoryItem itemFound in itemAll){
                if(itemFound.objectName == getItemByVar2){
                    invetoryItem.Add(itemFound);
                    InventoryItemSave itemSave = new InventoryItemSave(itemFound.objectName, itemFound.nameEn, itemFound.nameSk, itemFound.isShow);
                    invetoryItemSave.Add(itemSave);

                    itemFound.isShow = false;
                    itemFound.gameObject.SetActive(false);
                    isAdd = true;
                    getItemByVar2 = "";
                }
            }
        }

        // setListDataSave must run before UpdateInventory so the slots draw the rebuilt list; this
        // path does not set ActivityCollection.save.
        if(isAddSave){
            setListDataSave();
            UpdateInventory();
            isAddSave = false;
        }

        // deleteItemIndex must be a valid index in both lists, or RemoveAt throws.
        if(isDeleteItemIndex){
            deleteItem(deleteItemIndex);
            isDeleteItemIndex = false;
            ActivityCollection.save = true;
        }

        // Escape swaps between the game and exit canvases and frees or locks the mouse cursor to
        // match.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        	if(canvasGame.activeSelf){
	            canvasGame.SetActive(false);
	            canvasExit.SetActive(true);
	            Cursor.lockState = CursorLockMode.None;
	            Cursor.visible = true;
	        }
	        else {
	            canvasGame.SetActive(true);
	            canvasExit.SetActive(false);
	            Cursor.lockState = CursorLockMode.Locked;
	            Cursor.visible = false;
	        }
        }
    }

    /// <summary>
    /// Removes the same index from both lists so they stay in step, then clears the selection
    /// display. Example: 3 items, activeItemIndex 2, delete index 0 leaves Count 2; since 2 &gt;=
    /// 2, the index resets to 0.
    /// </summary>
    void deleteItem(int indexRemove){
        invetoryItem.RemoveAt(indexRemove);
        invetoryItemSave.RemoveAt(indexRemove);
        activeItem = "";
        if (activeItemIndex >= invetoryItem.Count) activeItemIndex = 0;
        cursorText.text = "";
        cursorImage.sprite = transparentImage;

        UpdateInventory();
    }

    /// <summary>
    /// Redraws the slots from scratch: all ten are blanked, then filled by list position. An item
    /// past the tenth stays in the list but matches no branch, so it gets no slot.
    /// </summary>
    private void UpdateInventory() {

        ClearInventory();

        int index = 1;
        foreach (InvetoryItem item in invetoryItem) {

            //image
            if(index == 1){
                if(language == 1) slot1name.text = item.nameSk;
                else slot1name.text = item.nameEn;
                slot1image.sprite = item.image;
            }
            else if(index == 2){
                if(language == 1) slot2name.text = item.nameSk;
                else slot2name.text = item.nameEn;
                slot2image.sprite = item.image;
            }
            else if(index == 3){
                if(language == 1) slot3name.text = item.nameSk;
                else slot3name.text = item.nameEn;
                slot3image.sprite = item.image;
            }
            else if(index == 4){
                if(language == 1) slot4name.text = item.nameSk;
                else slot4name.text = item.nameEn;
                slot4image.sprite = item.image;
            }
            else if(index == 5){
                if(language == 1) slot5name.text = item.nameSk;
                else slot5name.text = item.nameEn;
                slot5image.sprite = item.image;
            }
            else if(index == 6){
                if(language == 1) slot6name.text = item.nameSk;
                else slot6name.text = item.nameEn;
                slot6image.sprite = item.image;
            }
            else if(index == 7){
                if(language == 1) slot7name.text = item.nameSk;
                else slot7name.text = item.nameEn;
                slot7image.sprite = item.image;
            }
            else if(index == 8){
                if(language == 1) slot8name.text = item.nameSk;
                else slot8name.text = item.nameEn;
                slot8image.sprite = item.image;
            }
            else if(index == 9){
                if(language == 1) slot9name.text = item.nameSk;
                else slot9name.text = item.nameEn;
                slot9image.sprite = item.image;
            }
            else if(index == 10){
                if(language == 1) slot0name.text = item.nameSk;
                else slot0name.text = item.nameEn;
                slot0image.sprite = item.image;
            }

            index++;
        }

        
    }

    /// <summary>
    /// Blanking every slot first stops a removed item's name and sprite from staying in a slot once
    /// the list gets shorter.
    /// </summary>
    private void ClearInventory() {
        //image
        slot1name.text = "";
        slot1image.sprite = transparentImage;
        slot2name.text = "";
        slot2image.sprite = transparentImage;
        slot3name.text = "";
        slot3image.sprite = transparentImage;
        slot4name.text = "";
        slot4image.sprite = transparentImage;
        slot5name.text = "";
        slot5image.sprite = transparentImage;
        slot6name.text = "";
        slot6image.sprite = transparentImage;
        slot7name.text = "";
        slot7image.sprite = transparentImage;
        slot8name.text = "";
        slot8image.sprite = transparentImage;
        slot9name.text = "";
        slot9image.sprite = transparentImage;
        slot0name.text = "";
        slot0image.sprite = transparentImage;
    }

    /// <summary>
    /// Returns the same static list object, not a copy, so later changes to it show up in whatever
    /// the caller kept.
    /// </summary>
    public static List<InventoryItemSave> getListData() {
        return invetoryItemSave;
    }

    /// <summary>
    /// The method is static and cannot reach the instance's slot fields, so it swaps the list and
    /// sets isAddSave; the next Update rebuilds and redraws.
    /// </summary>
    public static void setListData(List<InventoryItemSave> newInvetoryItemSave){
        invetoryItemSave = newInvetoryItemSave;
        isAddSave = true;
    }

    /// <summary>
    /// Rebuilds invetoryItem in save-record order. Each scene object whose objectName matches a
    /// record is deactivated and added, so two objects that share a name both end up in the list.
    /// </summary>
    public void setListDataSave(){
        invetoryItem.Clear();

        InvetoryItem[] itemAll = Resources.FindObjectsOfTypeAll<InvetoryItem>();
        foreach (var itemSave in invetoryItemSave) {
            foreach (InvetoryItem itemFound in itemAll){
                if(itemFound.objectName == itemSave.objectName){
                    itemFound.gameObject.SetActive(false);
                    invetoryItem.Add(itemFound);
                }
            }
        }
    }

    /// <summary>
    /// Records every InvetoryItem's current activeSelf into isShow and appends one record per
    /// object; the list is not cleared first, so each call adds more entries.
    /// </summary>
    public static void loadAllItems() {
        InvetoryItem[] itemAll = Resources.FindObjectsOfTypeAll<InvetoryItem>();
        foreach (InvetoryItem itemFound in itemAll){
            itemFound.isShow = itemFound.gameObject.activeSelf;
            InventoryItemSave itemSave = new InventoryItemSave(itemFound.objectName, itemFound.nameEn, itemFound.nameSk, itemFound.isShow);
            inventoryItemActive.Add(itemSave);
        }
    }

    /// <summary>
    /// Returns the static visibility snapshot list itself.
    /// </summary>
    public static List<InventoryItemSave> getListDataActive() {
        return inventoryItemActive;
    }

    /// <summary>
    /// Stores the supplied records, then applies each record's isShow to the active state of every
    /// object with the same objectName; objects that match no record keep their current state.
    /// </summary>
    public static void setListDataActive(List<InventoryItemSave> newInvetoryItemSave){
        inventoryItemActive = newInvetoryItemSave;

        InvetoryItem[] itemAll = Resources.FindObjectsOfTypeAll<InvetoryItem>();
        foreach (var itemSave in inventoryItemActive) {
            foreach (InvetoryItem itemFound in itemAll){
                if(itemFound.objectName == itemSave.objectName) {
                    itemFound.gameObject.SetActive(itemSave.isShow);
                }
            }
        }
    }
}
