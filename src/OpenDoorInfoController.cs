/*
 * Each frame casts a ray from the centre of the assigned camera's view and writes a prompt or a
 * name into a UI text, chosen by the tag of the first collider hit within two units. The text is
 * Slovak when InventoryCollection.language equals 1 and English for any other value. The text is
 * cleared when nothing is hit or the tag matches none of the listed ones, so a label shows only
 * while the player looks at a tagged object in range.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenDoorInfoController : MonoBehaviour
{
    public Camera myCamera;
    public Text cursorTextHitDoor;

    private void Update()
    { 
        RaycastHit hit;
        // Viewport point (0.5, 0.5) is the middle of the view, so the ray follows the crosshair
        // rather than the mouse. The limit of 2 world units means farther objects give no hit and
        // the text clears.
        if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, 2))
        {
            // Tags are compared as exact, case-sensitive strings, so a tag written "Bed" instead
            // of "bed" falls through to the final else and shows nothing.
            if(hit.collider.gameObject.tag == "DoorItem")
            {
                // Only the value 1 selects Slovak; 0, 2 or any other number shows the English
                // text.
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Stlač E alebo klikni ľavým pre otvorenie";
                }
                else
                {
                    cursorTextHitDoor.text = "Press E or Left click to open";
                }
            }else if(hit.collider.gameObject.tag == "DoorItemMaybeLocked")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Odomkni klúčom, potom stlač E alebo klikni ľavým pre otvorenie";
                }
                else
                {
                    cursorTextHitDoor.text = "Unlock by key, then press E or left Click to open";
                }
            }else if (hit.collider.gameObject.tag == "Doctor")
            {
                if(InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Doktor";
                }
                else
                {
                    cursorTextHitDoor.text = "Doctor";
                }
            }
            else if (hit.collider.gameObject.tag == "DialoguePoliceman")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Policajt";
                }
                else
                {
                    cursorTextHitDoor.text = "Policeman";
                }
            }
            else if (hit.collider.gameObject.tag == "DialoguePolicemanRandom")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Policajt";
                }
                else
                {
                    cursorTextHitDoor.text = "Policeman";
                }
            }
            else if (hit.collider.gameObject.tag == "bed")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Posteľ";
                }
                else
                {
                    cursorTextHitDoor.text = "Bed";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueKeyman")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Kľúčiar";
                }
                else
                {
                    cursorTextHitDoor.text = "Keyman";
                }
            }
            else if (hit.collider.gameObject.tag == "deskHouse")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Stôl";
                }
                else
                {
                    cursorTextHitDoor.text = "Desk";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueCastleMan")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Hradný muž";
                }
                else
                {
                    cursorTextHitDoor.text = "Castle man";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueFireplace")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Krb";
                }
                else
                {
                    cursorTextHitDoor.text = "Fireplace";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueGunshop")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Predavač";
                }
                else
                {
                    cursorTextHitDoor.text = "Salesman";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueTireshop")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Predavač";
                }
                else
                {
                    cursorTextHitDoor.text = "Salesman";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueBanker")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Bankér";
                }
                else
                {
                    cursorTextHitDoor.text = "Banker";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueBoy")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Chlapec";
                }
                else
                {
                    cursorTextHitDoor.text = "Boy";
                }
            }
            else if (hit.collider.gameObject.tag == "DialogueSalesman")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Predavač";
                }
                else
                {
                    cursorTextHitDoor.text = "Salesman";
                }
            }
            else if (hit.collider.gameObject.tag == "PoliceDontDisturb")
            {
                if (InventoryCollection.language == 1)
                {
                    cursorTextHitDoor.text = "Polícia";
                }
                else
                {
                    cursorTextHitDoor.text = "Police";
                }
            }
            else
            {
                // Any other collider clears the text. Only the first hit is checked, so a wall
                // standing between the player and a door hides that door's prompt.
                cursorTextHitDoor.text = "";
            }
        }
        else
        {
            // Nothing is in range, so the text is cleared and a prompt from an earlier frame does
            // not stay on screen.
            cursorTextHitDoor.text = "";
        }
       
    }
}
