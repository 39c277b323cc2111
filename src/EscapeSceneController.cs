/*
 * Loads the scene named in nextSceneLoading on the first Escape press; isSkiped blocks further
 * loads from repeated presses while the asynchronous load runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscapeSceneController : MonoBehaviour
{
    public string nextSceneLoading;
    private bool isSkiped;
    
    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isSkiped)
        {
            isSkiped = true;
            SceneManager.LoadSceneAsync(nextSceneLoading);
        }
    }
}
