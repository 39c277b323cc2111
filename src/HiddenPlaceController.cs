/*
 * Runs the pause menu of the FightShot scene and the return to the main scene. Escape toggles the
 * menu and swaps the cursor between locked and free. TryAgain reloads FightShot, while ExitShooter
 * hides the menu, shows the loading canvas and starts LoadScene. LoadScene waits one frame,
 * unloads FightShot and loads first while updating a percentage label and a bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HiddenPlaceController : MonoBehaviour
{
    public GameObject canvasHidenPlace;
    public GameObject canvasLoading;
    public Text sceneLoadingText;
    public GameObject loadingPanel;

    void Start()
    {
        canvasHidenPlace.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Opening the menu frees and shows the cursor so its buttons can be clicked; closing
            // locks and hides it again.
            if (!canvasHidenPlace.activeSelf)
            {
                canvasHidenPlace.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            } else
            {
                canvasHidenPlace.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }
    }

    public void TryAgain()
    {
        canvasHidenPlace.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        SceneManager.LoadSceneAsync("FightShot");
    }

    public void ExitShooter()
    {
        // Only the Canvas component is disabled, leaving its GameObject active while the coroutine
        // on this behaviour runs.
        canvasHidenPlace.GetComponent<Canvas>().enabled = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        canvasLoading.SetActive(true);
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        // Waiting one frame lets the loading canvas appear before the scene work starts.
        yield return null;
        SceneManager.UnloadSceneAsync("FightShot");
        AsyncOperation sceneLoad = SceneManager.LoadSceneAsync("first");
        // With activation held back, Unity stops progress at 0.9, so the loop can show the bar
        // before the new scene takes over.
        sceneLoad.allowSceneActivation = false;
        while (!sceneLoad.isDone)
        {
            sceneLoadingText.text = "Loading: " + Mathf.Round((sceneLoad.progress * 100)) + " % ..";
            // The bar is 5 pixels per percent; progress 0.45 shows 45 % and a 225-pixel bar.
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * sceneLoad.progress * 100);
            if (sceneLoad.progress >= 0.9f)
            {
                // Adding 10 at 0.9 makes the label show 100 % and the bar 500 pixels.
                sceneLoadingText.text = "Loading: " + Mathf.Round((sceneLoad.progress * 100) + 10) + " % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * ((sceneLoad.progress * 100) + 10));
                sceneLoad.allowSceneActivation = true;
                // Activation is allowed and the game data is loaded through the SaveGameSystem on
                // the loading canvas with argument 0.
                canvasLoading.GetComponent<SaveGameSystem>().LoadDataFromFile(0);
            }
            yield return null;
        }
    }
}
