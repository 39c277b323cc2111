/*
 * Shows a fixed three-line exchange when E is pressed while the panel is hidden and a ray from the
 * main camera hits a "Blondina"-tagged object within 2 units. Update starts dialogueBlonde once
 * per second, and that method uses totalSeconds as a tick counter to change the text, then hides
 * the panel and cancels the repeat.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialogue : MonoBehaviour
{
    public Text dialogueText;
    private GameObject p;
    private GameObject panel;
    private int totalSeconds;

    // Start is called before the first frame update
    void Start()
    {
        // The panel is hidden at start, and Update uses its active state to block a new
        // conversation while one is showing.
        panel = GameObject.Find("Panel");
        panel.SetActive(false);
        dialogueText.text = "";
        totalSeconds = 0;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Input.GetKeyDown(KeyCode.E) && !panel.activeSelf)
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 2f))
            {
                if (hit.collider.gameObject.tag == "Blondina")
                {
                    // Resetting the counter makes every conversation start from its first line.
                    totalSeconds = 0;
                    InvokeRepeating("dialogueBlonde", 0f, 1f);
                }
            }        
        }
    }

    void dialogueBlonde()
    {
        if (totalSeconds == 0)
        {
            panel.SetActive(true);
            dialogueText.text = "Blondina: Ahoj, ako sa máš?";
        }else if (totalSeconds ==  3)
        {
            dialogueText.text = "Ja: Ale dobre a ty?";
        }
        else if (totalSeconds == 5)
        {
            dialogueText.text = "Blondina: Ja tiež dobre.";
        } else if (totalSeconds > 8)
        {
            // This branch first runs on tick 9, about nine seconds in; CancelInvoke stops the
            // repeating call.
            dialogueText.text = "";
            panel.SetActive(false);
            CancelInvoke();
        }
        // The counter advances on every tick, including ticks that change no text, such as 1, 2
        // and 4.
        totalSeconds++;
    }
}
