/*
 * Runs a short doctor conversation when the player presses E with the mouse pointing at an object
 * tagged Doctor. Start loads four lines in the chosen language, and Update starts InvokeRepeating
 * on getDialogue, which shows one line and plays one clip from shoot per call. After the last
 * line, the next call cancels the repeat, hides the panel and hides the blood overlay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DoctorDialogueController : MonoBehaviour
{

    //DIALOG
    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;
    public Text showDialogue;

    public GameObject dialoguePanel;
    public AudioClip[] shoot;
    private AudioSource audioVoiceSource;

    //BLOOD
    public Image blood;

    /// <summary>
    /// Static, so it is shared by all instances.
    /// </summary>
    private static float sizeSecond;

    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();       

        // The language is read only once here, so the lines stay in the language that was set when
        // the scene started.
        if(InventoryCollection.language == 1){

            addDialogue("Doktor", "Dobrý deň, ako Vám pomôžem?");
            addDialogue("Ja", "Krvácam vedeli by ste ma ošetriť?");
            addDialogue("Doktor", "Áno, samozrejme hneď to bude.");
            addDialogue("Ja", "Ďakujem.");

        }else{

            addDialogue("Doctor", "Good day, how i can help you?");
            addDialogue("My", "I am bleeding.. You can help me?");
            addDialogue("Doctor", "Yes of course.");
            addDialogue("My", "Thanks.");

        }

    }

    void getDialogue()
    {

        // Each call handles one line; the call made once the index is past the end is the one that
        // ends the conversation.
        if(dialogueItem.Count > dialoguePositionIndex)
        {

            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson+": "+dialogueItem[dialoguePositionIndex].textDialogue;
            // Clip i of shoot goes with line i.
            audioVoiceSource.PlayOneShot(shoot[dialoguePositionIndex],10.0f);
            dialoguePositionIndex++;
            if(dialoguePositionIndex < dialogueItem.Count)
            {
                // The value stored here does not change the repeat rate already given to
                // InvokeRepeating.
                sizeSecond = getSizeSecond();
            }

        }else
        {

            CancelInvoke();
            dialoguePanel.SetActive(false);
            blood.gameObject.SetActive(false);
            // Resetting lets the next E press replay the conversation from the first line.
            dialoguePositionIndex = 0;
        }

    }

    private float getSizeSecond()
    {
        // Length / 5 is integer division, so the fraction is dropped before rounding; a
        // 27-character line gives 5 seconds.
        return Mathf.Round((dialogueItem[dialoguePositionIndex].textDialogue.Length / 5));
    }

    void Update() {
    
        // The panel check keeps a second press from starting another InvokeRepeating while one is
        // running.
        if(Input.GetKeyDown(KeyCode.E) && !dialoguePanel.activeSelf){

            RaycastHit hit;
            // The ray goes through the mouse position on Camera.main, up to 5 units.
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 5.0f)){
                if(hit.collider.gameObject.tag == "Doctor"){
                    
                    sizeSecond = getSizeSecond();
                    dialoguePanel.SetActive(true);

                    // The first call runs immediately, and the repeat interval is fixed here from
                    // the first line's length for the whole conversation.
                    InvokeRepeating("getDialogue",0.0f,sizeSecond);

                }
            }
        }
    }
}
