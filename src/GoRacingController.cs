/*
 * Moves the player from the main scene to the racing scene. ShowCanvasRacing offers the race;
 * GoRacing saves slot 0 and starts an async load with a progress bar. GetOut or Escape dismisses
 * the offer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoRacingController : MonoBehaviour
{

    public GameObject canvasRacing;
    
    public GameObject canvasLoading;
    public Text sceneLoadingText;
    public GameObject loadingPanel;

    public GameObject canvasGame;


    // Start is called before the first frame update
    void Start()
    {
        canvasRacing.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)){
            GetOut();
        }
    }

    public void ShowCanvasRacing(){

        //ENABLE CANVAS
        canvasRacing.SetActive(true);
        canvasGame.SetActive(false);

    }

    public void GoRacing(){

        //SAVE GAME
        canvasLoading.GetComponent<SaveGameSystem>().SaveDataTofile(0);

        //DISABLE CANVAS
        canvasRacing.GetComponent<Canvas>().enabled = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        canvasGame.SetActive(false);

        // The loading canvas carries both the save system and the progress display used by
        // LoadScene.
        canvasLoading.SetActive(true);
        StartCoroutine(LoadScene());
    }

    //STOP RACING :)
    public void GetOut(){

        canvasRacing.SetActive(false);
        canvasGame.SetActive(true);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    IEnumerator LoadScene()
    {
        //ASYNC LOAD YOU CAN SEE SOME CUTE LOADING BAAAAR :)
        yield return null;

        // The one-frame yield before this lets the loading canvas draw before the scene work
        // begins.
        SceneManager.UnloadSceneAsync("first");

        //ASYNC
        AsyncOperation sceneLoad = SceneManager.LoadSceneAsync("CarRacing");
        // With activation held back, Unity stops reporting progress at 0.9 until it is allowed.
        sceneLoad.allowSceneActivation = false;

        //LOAD
        while(!sceneLoad.isDone){
            sceneLoadingText.text = "Loading: "+Mathf.Round(sceneLoad.progress * 100)+" % ..";
            // Bar width is 5 units per percent, so progress 0.45 shows 45 % and a width of 225.
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5f * sceneLoad.progress * 100);
            if(sceneLoad.progress >= 0.9f)
            {    
                // Adding 10 turns the stalled 0.9 into 100 % and a width of 500 just before
                // activation is released.
                sceneLoadingText.text = "Loading: "+Mathf.Round((sceneLoad.progress * 100) + 10)+" % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5f * ((sceneLoad.progress * 100) + 10));
                sceneLoad.allowSceneActivation = true;
            }
            yield return null;
        }

    }

}
