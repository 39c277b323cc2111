/*
 * Loads the "first" scene behind a loading screen, either when Escape is pressed during the intro
 * or when start_game is called. isSkiped makes the Escape path start the load only once. LoadScene
 * holds back scene activation until progress reaches 0.9, and meanwhile updates a percentage label
 * and widens a panel by 5 units per percent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class SkipIntro : MonoBehaviour
{
    public GameObject canvasLoading; 
    public Text sceneLoadingText; 
    public GameObject loadingPanel;
    public GameObject canvasAnimation;
    private bool isSkiped;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Escape) && isSkiped == false)
        {
            isSkiped = true;
            // disable animation canvas
            canvasAnimation.SetActive(false); 
            // stop all IEnumerator corutines
            StopAllCoroutines();
            StartCoroutine(LoadScene());
        }
    }

    public void start_game()
    {
        // Setting the flag stops a later Escape from starting a second load, but this method
        // itself does not check the flag.
        isSkiped = true;
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene() {
        // Waits one frame before showing the loading canvas and starting the load.
        yield return null;
        canvasLoading.SetActive(true);  
        AsyncOperation sceneLoad = SceneManager.LoadSceneAsync("first"); 
        // While activation is held, progress stops at 0.9. The branch below adds 10 so the label
        // shows 100, sets the panel width to 5 * 100 = 500, and then allows activation so the load
        // can finish.
        sceneLoad.allowSceneActivation = false;
        while (!sceneLoad.isDone)
        {
            sceneLoadingText.text = "Loading: " + Mathf.Round(sceneLoad.progress * 100f) + " % ..";
            loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * sceneLoad.progress * 100);
            if (sceneLoad.progress >= 0.9f)
            {
                sceneLoadingText.text = "Loading: " + Mathf.Round(sceneLoad.progress * 100f + 10) + " % ..";
                loadingPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 5 * (sceneLoad.progress * 100f + 10));
                sceneLoad.allowSceneActivation = true;
            }
            
            yield return null;
        }
    }
}
