/*
 * Runs inside the racing scene. Escape toggles a menu with a free cursor, and GoRacingController
 * restarts the race and clears the four checkpoint flags. GetOut loads the main scene back with a
 * progress bar and restores save slot 0; F9 adds 2000 cash and leaves at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RacingController : MonoBehaviour
{

    public GameObject canvasRacing;
    
    public GameObject canvasLoading;
    public Text sceneLoadingText;
    public GameObject loadingPanel;


    // Start is called before the first frame update
    void Start()
    {
        canvasRacing.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)){
            if(!canvasRacing.activeSelf){
                canvasRacing.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }else{
                canvasRacing.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }

        if(Input.GetKeyDown(KeyCode.F9)){
            InventoryCollection.cash += 2000;
            // Same task call StartFinishController makes once cash reaches 2000.
            ActivityCollection.setTaskCompleted("earn_2000_cash",false);
            GetOut();
        }

    }

    public void GoRacingController(){
        canvasRacing.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // Called without a mode, so the racing scene replaces the loaded scenes; the flags below
        // are cleared so the next lap needs every checkpoint again.
        SceneManager.LoadSceneAsync("CarRacing");

        ControlCheckpointController.checkpoint = false;
        ControlCheckpointController2.checkpoint2 = false;
        ControlCheckpointController3.checkpoint3 = false;
        ControlCheckpointController4.checkpoint4 = false;
    }

    //WHEN WE DRIVE OUT OF TRACK
    public void GetOut(){

        //LOOK AT THAT
        canvasRacing.GetComponent<Canvas>().enabled = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        canvasLoading.SetActive(true);
        StartCoroutine(LoadScene());
        // Disabling this component stops Update, so Escape and F9 are ignored while the transition
        // runs.
        enabled = false;

    }

    IEnumerator LoadScene()
    {
        //ASYNC LOAD YOU CAN SEE SOME CUTE LOADING BAAAAR :)
        yield return null;

        SceneManager.UnloadSceneAsync("CarRacing");

        //ASYNC
        AsyncOperation sceneLoad = SceneManager.LoadSceneAsync("first");
        // With activation held, progress stalls at 0.9 until allowed; adding 10 below shows it as
        // 100 %.
        sceneLoad.allowSceneActivation = false;

        //LOAD
        while(!sceneLoad.isDone){
            sceneLoadingText.text = "Loading: "+Mathf.Round(sceneLoad.progress * 100)+" % ..";
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5f * sceneLoad.progress * 100);
            if(sceneLoad.progress >= 0.9f)
            {    
                sceneLoadingText.text = "Loading: "+Mathf.Round((sceneLoad.progress * 100) + 10)+" % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5f * ((sceneLoad.progress * 100) + 10));
                sceneLoad.allowSceneActivation = true;

                //LOAD SAVE FROM FILE
                canvasLoading.GetComponent<SaveGameSystem>().LoadDataFromFile(0);

            }
            yield return null;
        }

    }

}
