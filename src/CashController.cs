/*
 * Lets the player pick up money by looking at it. Every frame, Update casts a ray from the centre
 * of myCamera's view. When the first collider within 5 units carries one of the cash tags, the
 * amount is shown in cursorText. Pressing E or the left mouse button in that frame hides the
 * object, adds the amount to the static InventoryCollection.cash total and rewrites cashText.
 * Start must run first, because it fills the three label words that Update joins into these texts,
 * picking them by InventoryCollection.language.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashController : MonoBehaviour {

    /// <summary>
    /// Object the ray last hit with a cash tag. It is set and used within the same case of the
    /// switch, so nothing depends on its value between frames.
    /// </summary>
    private GameObject hitObject;
    public Camera myCamera;
    public Text cursorText;
    public Text cashText;
    /// <summary>
    /// Label words set once in Start: cash_name prefixes the total in cashText, coin_type follows
    /// amounts from 0.01 to 2, and cash_type follows amounts from 5 to 500.
    /// </summary>
    private string cash_name;
    private string coin_type;
    private string cash_type;

    /// <summary>
    /// Runs once before the first Update, so the label words exist before any pickup can be shown.
    /// </summary>
    void Start () {
        // Language code 1 selects one set of labels; any other value falls through to the English
        // ones.
        if(InventoryCollection.language == 1){
            cash_name = "Peniaze";
            coin_type = "mincí";
            cash_type = "peňazí";
        } else {
            cash_name = "Cash";
            coin_type = "coin";
            cash_type = "cash";
        }
    }

	void Update () {
        RaycastHit hit;
        // Viewport (0.5, 0.5) is the middle of the camera's view, so the ray goes where a centred
        // crosshair points, whatever the mouse position is.
        Ray ray = myCamera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));
         
        // Only colliders within 5 world units count. A miss, or a hit on an object with another
        // tag, leaves cursorText and hitObject as they were.
        if (Physics.Raycast(ray, out hit, 5))
        {
            // The tag alone decides the amount. Each case writes the label, keeps the hit object
            // and, on a press, credits the value once; the amount is never read from the object
            // itself.
            switch(hit.collider.gameObject.tag){
                case ("Cash001"): 
                    // The amount in the label is a literal, not built from the value added below,
                    // so the two must be kept in step when a case changes.
                    cursorText.text = "0.01 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    // GetKeyDown is true only in the frame the key goes down, so holding E credits
                    // the coin once. Deactivating the object also takes its collider out of later
                    // raycasts, so it cannot be collected again.
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=0.01;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash002"):
                    cursorText.text = "0.02 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=0.02;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash005"): 
                    cursorText.text = "0.05 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=0.05;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash010"): 
                    // The label shows 0.1 while the tag is Cash010; the tag names pad the amount
                    // with zeros, but the labels do not.
                    cursorText.text = "0.1 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=0.1;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash020"): 
                    cursorText.text = "0.2 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=0.2;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash050"): 
                    cursorText.text = "0.5 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=0.5;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash1"): 
                    cursorText.text = "1 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=1;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash2"): 
                    cursorText.text = "2 "+coin_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=2;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash5"): 
                    // From 5 upwards the label uses cash_type instead of coin_type, e.g. "5 cash"
                    // in English.
                    cursorText.text = "5 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=5;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash10"): 
                    cursorText.text = "10 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=10;
                        // With a total of 5 before the press, the label becomes "Cash: 15" in
                        // English.
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash20"): 
                    cursorText.text = "20 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=20;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash50"): 
                    cursorText.text = "50 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=50;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash100"): 
                    cursorText.text = "100 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=100;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash200"): 
                    cursorText.text = "200 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=200;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                case ("Cash500"): 
                    cursorText.text = "500 "+cash_type;
                    hitObject = hit.collider.gameObject;
                    if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                        hitObject.SetActive(false);
                        InventoryCollection.cash+=500;
                        cashText.text = cash_name+": "+InventoryCollection.cash;
                    }
                    break;
                // Any other tag, including untagged scenery, does nothing here.
                default:
                        break;
            }
        }
	}
}
