using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Go hiden place controller.
/// </summary>
public class GoHidenPlaceController : MonoBehaviour
{
    /// <summary>
    /// The canvas hiden place.
    /// </summary>
    public GameObject canvashidenPlace;

    /// <summary>
    /// The canvas loading.
    /// </summary>
    public GameObject canvasLoading;

    /// <summary>
    /// The scene loading text.
    /// </summary>
    public Text sceneLoadingText;

    /// <summary>
    /// The loading panel.
    /// </summary>
    public GameObject loadingPanel;

    /// <summary>
    /// The game canvas.
    /// </summary>
    public GameObject canvasGame;

    // Start is called before the first frame update
    void Start()
    {
        canvashidenPlace.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitCanvas();
        }
    }
    /// <summary>
    /// Shows the canvas racing.
    /// </summary>
    public void ShowCanvasRacing()
    {
        canvashidenPlace.SetActive(true);
        canvasGame.SetActive(false);
        
    }
    /// <summary>
    /// Gos the to hiden place.
    /// </summary>
    public void GoTohidenPlace()
    {
        ActivityCollection.setTaskCompleted("go_to_hidding_place", true);
	    canvasLoading.GetComponent<SaveGameSystem>().SaveDataTofile(0);
        canvashidenPlace.GetComponent<Canvas>().enabled = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        canvasGame.SetActive(false);
        canvasLoading.SetActive(true);
        StartCoroutine(LoadScene());
    }
    /// <summary>
    /// Exits the canvas.
    /// </summary>
    public void ExitCanvas() {

        canvashidenPlace.SetActive(false);
        canvasGame.SetActive(true);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
    /// <summary>
    /// Loads the scene.
    /// </summary>
    /// <returns>The scene.</returns>
    IEnumerator LoadScene()
    {

        yield return null;
        SceneManager.UnloadSceneAsync("first");
        AsyncOperation sceneLoad;
        sceneLoad = SceneManager.LoadSceneAsync("FightShot");
        sceneLoad.allowSceneActivation = false;

        while (!sceneLoad.isDone)
        {
            this.sceneLoadingText.text = "Loading: " + Mathf.Round(sceneLoad.progress * 100) + " % ..";
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * sceneLoad.progress * 100);
            if (sceneLoad.progress >= 0.9f)
            {
                this.sceneLoadingText.text = "Loading: " + Mathf.Round(sceneLoad.progress * 100 + 10) + " % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * (sceneLoad.progress * 100 + 10));
                sceneLoad.allowSceneActivation = true;
            }

            yield return null;
        }


    }
}
