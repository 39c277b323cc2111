/*
 * Switches play from the "FightShot" scene to the "first" scene behind a loading screen. Either
 * pressing F9 or a collider tagged "FirstPerson" entering this object's trigger starts it, and
 * both do the same steps: hide the place canvas, lock and hide the cursor, show the loading canvas
 * and start one coroutine. That coroutine shows progress as text and as a bar width each frame,
 * then lets the scene activate and calls LoadDataFromFile(0) on the loading canvas's
 * SaveGameSystem.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DiaryPageEnterController : MonoBehaviour
{

    public GameObject canvasHidenPlace;
    public GameObject canvasLoading;

    public Text sceneLoadingText;
    public GameObject loadingPanel;

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.F9))
        {
            canvasHidenPlace.GetComponent<Canvas>().enabled = false;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

            canvasLoading.SetActive(true);

            StartCoroutine(LoadScene());
        }
    }

    void OnTriggerEnter(Collider game_object)
    {

        if (game_object.tag == "FirstPerson")
        {

            canvasHidenPlace.GetComponent<Canvas>().enabled = false;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;


            canvasLoading.SetActive(true);

            StartCoroutine(LoadScene());

        }
    }

    IEnumerator LoadScene()
    {
        // Waits one frame so the loading canvas the caller just showed is drawn before loading
        // starts.
        yield return null;

        SceneManager.UnloadSceneAsync("FightShot");

        //Begin to load the Scene you specify
        AsyncOperation sceneLoad = SceneManager.LoadSceneAsync("first");

        // With activation held back, Unity's reported progress stops at 0.9 until activation is
        // allowed.
        sceneLoad.allowSceneActivation = false;
        //Don't let the Scene activate until you allow it to

        while (sceneLoad.isDone == false)
        {

            sceneLoadingText.text = "Loading: " + Mathf.Round(sceneLoad.progress * 100) + " % ..";
            // The bar is 5 units wide per percent, so progress 0.5 shows 50% and a width of 250.
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,
                5 * (sceneLoad.progress * 100));

            // Adds 10 because progress stalls at 0.9, so the last step reads 100% with a 500-wide
            // bar. This block runs on each frame from then until the load reports done.
            if (sceneLoad.progress >= 0.9f)
            {
                sceneLoadingText.text = "Loading: " + Mathf.Round((sceneLoad.progress * 100) + 10) + " % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,
                    5 * ((sceneLoad.progress * 100) + 10));

                sceneLoad.allowSceneActivation = true;

                canvasLoading.GetComponent<SaveGameSystem>().LoadDataFromFile(0);
                DiaryPageController.isShowDiaryPage = true;
                ActivityCollection.setTaskCompleted("kill_all_ghost", false);
            }

            yield return null;
        }


    }


}
