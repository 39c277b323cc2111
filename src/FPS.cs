/*
 * Shows a smoothed frames-per-second figure on FPStext and toggles the object named "FPSpanel"
 * with F; the panel starts hidden, and the text keeps updating while it is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour {

    public Text FPStext;
    float deltaTime = 0.0f;
    GameObject FPSpanel;

    // Use this for initialization
    void Start () {
    	FPSpanel = GameObject.Find("FPSpanel");
        FPSpanel.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		// Moves the average 10% toward this frame's time. From 0.02 with a 0.03 frame it becomes
		// 0.021, and 1/0.021 is about 47.6, shown as "FPS: 47".
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float fps = 1.0f / deltaTime;
        FPStext.text = "FPS: " + Mathf.Floor(fps).ToString();

        if(Input.GetKeyDown(KeyCode.F)){
        	if(FPSpanel.activeSelf){
        		FPSpanel.SetActive(false);
        	} else {
        		FPSpanel.SetActive(true);
        	}
        }
	}
}
