using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Handles the main menu's buttons and scene changes. musicTime is static, so the music keeps its
/// place across menu scenes: Start seeks to it and Update records it each frame. The save buttons
/// check for a save file, hide the menu, show a loading canvas and start LoadScene, which loads the
/// scene named first with activation held until progress reaches 0.9, then lets it activate and
/// loads the chosen save through SaveGameSystem.
/// </summary>
public class Menu : MonoBehaviour
{
    public static float musicTime;
    public AudioSource musicScene;
    public GameObject canvasMenu;
    public GameObject canvasLoading;
    public Text sceneLoadingText;
    public GameObject loadingPanel;

    // Start is called before the first frame update
    void Start()
    {
        musicScene.time = musicTime;
    }

    // Update is called once per frame
    void Update()
    {
        musicTime = musicScene.time;
    }

    public void NewGame()
    {   
        // Clears every task's completed flag and sets cash to 0 before the intro scene loads, so a
        // new game starts fresh.
        ActivityCollection.reset_data();
        SceneManager.LoadSceneAsync("Book");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void Credits()
    {
        SceneManager.LoadSceneAsync("Credits");
    }

    public void GoToMenu()
    {
        SceneManager.LoadSceneAsync("Menu");
    }

    public void intro_1_book()
    {
        SceneManager.LoadSceneAsync("BookReading");
    }

    public void intro_2_reading_book()
    {
        SceneManager.LoadSceneAsync("Cemetery");
    }

    public void GoToOptions()
    {
        SceneManager.LoadSceneAsync("Options");
    }

    public void GoToControls()
    {
        SceneManager.LoadSceneAsync("Controls");
    }

    public void ChangeLanguage()
    {
        // Swaps between language 1 and 2; any other value becomes 1. MenuLanguageController then
        // updates the menu text.
        if (InventoryCollection.language == 1)
        {
            InventoryCollection.language = 2;
        } else
        {
            InventoryCollection.language = 1;
        }
        GetComponent<MenuLanguageController>().changeSetLanguage();
    }

    public void LoadSaveGame()
    {
        // Does nothing when the manual save file is missing, so the menu stays as it is.
        if (File.Exists(Application.persistentDataPath + "/savegamedata.dat"))
        {
            musicScene.Stop();
            canvasMenu.GetComponent<Canvas>().enabled = false;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            canvasLoading.SetActive(true);
            // Passes 1 so LoadScene loads the manual save; LoadAutosaveGame passes 2 for the
            // autosave.
            StartCoroutine(LoadScene(1));
        }
    }

    public void LoadAutosaveGame()
    {
        if (File.Exists(Application.persistentDataPath + "/savegamedataauto.dat"))
        {
            musicScene.Stop();
            canvasMenu.GetComponent<Canvas>().enabled = false;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            canvasLoading.SetActive(true);
            StartCoroutine(LoadScene(2));
        }
    }

    IEnumerator LoadScene(int saveType)
    {
        // One frame of waiting lets the loading canvas draw before unloading starts.
        yield return null;
        SceneManager.UnloadSceneAsync("menu");
        AsyncOperation sceneLoad = SceneManager.LoadSceneAsync("first");
        sceneLoad.allowSceneActivation = false;
        while (!sceneLoad.isDone)
        {
            sceneLoadingText.text = "Loading: " + Mathf.Round((sceneLoad.progress * 100)) + " % ..";
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * sceneLoad.progress * 100);
            // At 0.9 the label shows 100 % and the bar 500 pixels, activation is allowed and the
            // save chosen by saveType is loaded.
            if (sceneLoad.progress >= 0.9f)
            {
                sceneLoadingText.text = "Loading: " + Mathf.Round((sceneLoad.progress * 100) + 10) + " % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * ((sceneLoad.progress * 100) + 10));
                sceneLoad.allowSceneActivation = true;
                canvasLoading.GetComponent<SaveGameSystem>().LoadDataFromFile(saveType);
            }
            yield return null;
        }
    }
}
