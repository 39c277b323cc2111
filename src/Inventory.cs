/*
 * Runs item pickup, the cemetery gate, the coin total, the inventory panel, the pause screen and
 * the language toggle from one per-frame Update. Start finds the UI objects by name and hides the
 * exit canvas and both inventory entries. Each frame a ray from the mouse position reaches five
 * units. The hit object's tag chooses a hover label and, on E, a pickup or unlocking the gate.
 * Static flags record what has been taken and whether the gate has been opened; key presses then
 * toggle the selected item, the language, the panel and pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Holds the object most recently under the cursor with a handled tag, which is the one
    /// deactivated when E picks it up.
    /// </summary>
    GameObject hitObject;
    GameObject inventoryPanel;
    GameObject canvasGame;
    GameObject canvasExit;
    GameObject inventoryWallet;
    GameObject inventoryCemeteryKey;
    public Text inventoryWalletItem;
    public Text inventoryCemeteryKeyItem;
    public Text cursorText;
    public Image cursorImage;
    public Sprite imageTransparent;
    public Text cashText;
    /// <summary>
    /// A running total kept as a double and written to cashText after each coin pickup; taking a
    /// 0.5 coin and then a 2 coin shows "Cash: 2.5".
    /// </summary>
    private double cash = 0;

    /// <summary>
    /// Static, so these flags outlive this component and keep their values across scene loads in
    /// the same session.
    /// </summary>
    public static bool hasWallet = false;
    public static bool hasCemeteryKey = false;
    public static bool completeCemeteryKey = false;
    public Sprite spriteCemeteryKey;
    
    /// <summary>
    /// Starts at 2, which shows English, because only the value 1 selects Slovak; the L key then
    /// switches between 1 and 0.
    /// </summary>
    public static int language = 2;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only finds active objects, so all five must be active when the scene
        // starts; they are hidden afterwards.
        inventoryPanel = GameObject.Find("Inventory_panel");
        canvasGame = GameObject.Find("CanvasGame");
        canvasExit = GameObject.Find("CanvasExit");
        inventoryWallet = GameObject.Find("InventoryWallet");
        inventoryCemeteryKey = GameObject.Find("InventoryCemeteryKey");
        canvasExit.SetActive(false);
        inventoryWallet.SetActive(false);
        inventoryCemeteryKey.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        // The ray goes from the main camera through the mouse position and stops at 5 units, so
        // only nearby objects get a label or can be picked up.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 5))
        {
            // Every handled tag follows the same pattern: show a label while hovering, and on E
            // deactivate the object and record the gain.
            if (hit.collider.gameObject.tag == "Wallet")
            {
                if (language == 1)
                {
                    cursorText.text = "Penaženka";
                    inventoryWalletItem.text = "Penaženka";
                }
                else
                {
                    cursorText.text = "Wallet";
                    inventoryWalletItem.text = "Wallet";
                }

                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    hasWallet = true;
                    inventoryWallet.SetActive(true);
                }
            }
            else if(hit.collider.gameObject.tag == "CemeteryKey")
            {
                if (language == 1)
                {
                    cursorText.text = "Klúč od cintorínu";
                }
                else
                {
                    cursorText.text = "Cemetery key";
                }

                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    hasCemeteryKey = true;
                    inventoryCemeteryKey.SetActive(true);
                }
            }
            else if (hit.collider.gameObject.tag == "CemeteryDoor")
            {
                hitObject = hit.collider.gameObject;
                // The gate opens only while the key is the cursor sprite, which happens after
                // pressing 1 while holding it; this check runs before the E reset below in the
                // same frame.
                if (Input.GetKeyDown(KeyCode.E) &&  cursorImage.sprite == spriteCemeteryKey)
                {
                    // The key entry and cursor sprite are cleared before the door component is
                    // looked up, so they are cleared even when no CemeteryDoorController is found.
                    inventoryCemeteryKey.SetActive(false);
                    hasCemeteryKey = false;
                    cursorImage.sprite = imageTransparent;
                    // hit.transform is the hit collider's transform, or the transform of its
                    // attached Rigidbody when it has one, so the controller must sit on that
                    // object.
                    var cemeteryDoor = hit.transform.GetComponent<CemeteryDoorController>();
                    if (cemeteryDoor)
                    {
                        
                        cemeteryDoor.OpenCemeteryDoor();
                        completeCemeteryKey = true;
                    }
                }
            }
            else if (hit.collider.gameObject.tag == "Cash001")
            {
                // Each coin tag sets its own fixed label and value; the labels are not switched
                // with the language.
                cursorText.text = "0.01 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 0.01;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash002")
            {
                cursorText.text = "0.02 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 0.02;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash005")
            {
                cursorText.text = "0.05 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 0.05;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash010")
            {
                cursorText.text = "0.1 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 0.1;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash020")
            {
                cursorText.text = "0.2 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 0.2;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash050")
            {
                cursorText.text = "0.5 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 0.5;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash1")
            {
                cursorText.text = "1 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 1;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash2")
            {
                cursorText.text = "2 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 2;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash5")
            {
                cursorText.text = "5 cash";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 5;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash10")
            {
               
                cursorText.text = "10 cash";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 10;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash20")
            {
                
                cursorText.text = "20 cash";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 20;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash50")
            {
                cursorText.text = "50cash";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 50;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash100")
            {
                cursorText.text = "100 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 100;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash200")
            {
                cursorText.text = "200 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 200;
                    cashText.text ="Cash: "+ cash;
                }
            }else if (hit.collider.gameObject.tag == "Cash500")
            {
                cursorText.text = "500 coin";
                hitObject = hit.collider.gameObject;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    hitObject.SetActive(false);
                    cash += 500;
                    cashText.text ="Cash: "+ cash;
                }
            }
            else
            {
                // Any hit without a handled tag clears the hover label.
                cursorText.text = "";
            }
            
        }
        else
        {
            // No hit within five units clears the hover label as well.
            cursorText.text = "";
        }

        // Pressing 1 selects the cemetery key as the cursor sprite only while hasCemeteryKey is
        // set.
        if (Input.GetKeyDown(KeyCode.Alpha1) && hasCemeteryKey)
        {
            cursorImage.sprite = spriteCemeteryKey;
        }

        // Any E press clears the selected sprite, so the key has to be selected again with 1
        // before each use on the gate.
        if (Input.GetKeyDown(KeyCode.E))
        {
            cursorImage.sprite = imageTransparent;
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            if (language == 1)
            {
                language = 0;
            }
            else
            {
                language = 1;
            }
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            if (inventoryPanel.activeSelf)
            {
                inventoryPanel.SetActive(false);
               
            }
            else
            {
                inventoryPanel.SetActive(true);
            }
        }

        // Escape swaps between the game canvas and the exit canvas, unlocking and showing the
        // cursor while paused and locking and hiding it again on return.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (canvasGame.activeSelf)
            {
                canvasGame.SetActive(false);
                canvasExit.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
            else
            {
                canvasGame.SetActive(true);
                canvasExit.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
         

        }

        // The inventory labels are rewritten every frame, so a language change shows up at once
        // even while the panel is open.
        if (language == 1)
        {
            inventoryCemeteryKeyItem.text = "Klúč";
            inventoryWalletItem.text = "Penaženka";
        }
        else
        {
            inventoryCemeteryKeyItem.text = "Key";
            inventoryWalletItem.text = "Wallet";
        }
    }
}
