/*
 * When a FirstPerson-tagged collider enters the trigger, shows the death canvas and unlocks and
 * reveals the cursor; restart_shooter reloads the FightShot scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DiedController : MonoBehaviour
{
    public GameObject canvasDied;

    public static bool died;

    void OnTriggerEnter(Collider game_object)
    {

        if (game_object.tag == "FirstPerson")
        {

            canvasDied.SetActive(true);

            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }

    public void restart_shooter()
    {
        SceneManager.LoadSceneAsync("FightShot");

    }

}
