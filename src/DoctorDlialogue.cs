/*
 * Shows a fixed three-line doctor exchange on a panel found by name. A one-second repeating invoke
 * drives it, started when E is pressed while the mouse ray hits an object tagged Doctor within 5
 * units.
 */
using UnityEngine.UI;
using UnityEngine;


public class DoctorDlialogue : MonoBehaviour
{
    private GameObject p;
    private GameObject panel;
    public Text dialogueText;
    int totalSeconds;
    public Image blood;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects, so Panel must be active when Start runs.
        panel = GameObject.Find("Panel");
        panel.SetActive(false);

        dialogueText.text = "";
        totalSeconds = 0;


    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Input.GetKeyDown(KeyCode.E) && !panel.activeSelf && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 5))
        {

            if (hit.collider.gameObject.tag == "Doctor")
            {
                totalSeconds = 0;
                InvokeRepeating("dialogueDoctor", 0, 1);
            }


        }
    }

    void dialogueDoctor()
    {
        // Counts invocations: lines appear at 0, 3 and 5 seconds, and at 9 the panel closes.
        if (totalSeconds == 0)
        {
            panel.SetActive(true);
            dialogueText.text = "Doctor: Dobrý deň, ako Vám pomôžem?";
        }
        else if (totalSeconds == 3)
        {

            dialogueText.text = "Ja: Krvácam vedeli by ste ma osterit?";

        }
        else if (totalSeconds == 5)
        {

            dialogueText.text = "Doktor: Samozrejme, dúfam už budete v poriadku.";
        }
        else if (totalSeconds > 8)
        {
            dialogueText.text = "";
            blood.gameObject.SetActive(false);
            panel.SetActive(false);

            CancelInvoke();
        }

        totalSeconds++;
    }


}
