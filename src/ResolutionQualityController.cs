/*
 * Fills two UI dropdowns from the screen's supported resolutions and the quality level names,
 * preselecting the current ones. SaveSettings applies the chosen entries, and GoToMenu loads the
 * "Menu" scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResolutionQualityController : MonoBehaviour
{
    public Dropdown resolution;
    public Dropdown quality;

    public void Start()
    {
        resolution.options.Clear();
        int optionNum = 0;

        foreach (Resolution item in Screen.resolutions)
        {
            resolution.options.Add(new Dropdown.OptionData() { text = item.width + "x" + item.height + "x" + item.refreshRate + "Hz" });
            // The string compared here uses the "W x H @ RHz" form, not the option text's form; on
            // a match with the current resolution's text, that entry's index is selected.
            if (item.width +" x " + item.height + " @ " + item.refreshRate + "Hz" == Screen.currentResolution.ToString())
            {
                resolution.value = optionNum;
            }
            optionNum++;
            Debug.Log("Resolution: " + item.width + " x " + item.height + " @ " + item.refreshRate + "Hz == " + Screen.currentResolution.ToString());
        }
        Debug.Log(resolution.options[resolution.value].text);
        Debug.Log("Screen: " + Screen.currentResolution.ToString());

        quality.options.Clear();

        foreach (string item in QualitySettings.names)
        {
            quality.options.Add(new Dropdown.OptionData() { text = item });
        }

        quality.value = QualitySettings.GetQualityLevel();
    }

    public void SaveSettings()
    {
        Debug.Log(resolution.value);
        // Option text such as "1920x1080x60Hz" splits on 'x' into "1920", "1080" and "60Hz"; only
        // the first two are parsed, so the refresh rate is not passed on and the mode is always
        // fullscreen.
        string[] resolutions = resolution.options[resolution.value].text.Split('x');
        Debug.Log(resolutions[0] + "x" + resolutions[1]);
        Screen.SetResolution(int.Parse(resolutions[0]), int.Parse(resolutions[1]), true);

        QualitySettings.SetQualityLevel(quality.value, true);
        
    }

    public void GoToMenu()
    {
        SceneManager.LoadSceneAsync("Menu");
    }

}
