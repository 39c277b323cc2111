/*
 * Ends the hide-and-shoot run when the player's trigger meets an Enemy-tagged collider by showing
 * the death canvas and freeing the cursor so it can reach that canvas.
 */
using UnityEngine;

public class HideShotFirstPersonController : MonoBehaviour
{
   
    public GameObject canvasDied;
    public static bool died = false;
    
    private void OnTriggerEnter(Collider game_object)
    {
        // Every trigger entry is logged with its name and tag, including entries that are not
        // enemies.
        Debug.Log("enter "+game_object.name+" "+game_object.tag);
        if (game_object.tag == "Enemy")
        {
            Debug.Log("enemy");
            canvasDied.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }
}
