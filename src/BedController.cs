/*
 * Plays a sleep cutscene, triggered by E or a left-click on an object tagged bed while the
 * find_bed_and_sleep task is not yet completed. getDialogue walks a seven-line script in which the
 * first three indices also drive scene changes. Index 0 switches to the bed camera, shows the
 * sleeping character and puts its line on the sleeping canvas; index 1 hides that canvas; index 2
 * opens the dialogue panel. When the lines run out, the coroutine restores the first-person view
 * and marks the task completed, and Update then refuses any further trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BedController : MonoBehaviour
{

    /// <summary>
    /// Script for one run. Its order matters, because getDialogue ties indices 0, 1 and 2 to camera
    /// and canvas changes.
    /// </summary>
    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    public AudioClip[] voice;
    public AudioClip[] voiceEn;
    AudioSource audioVoiceSource; // to play voice

    public Text cursorTextHit;
    /// <summary>
    /// Static, so all instances of this component share one value. It is recomputed for each line
    /// before the wait.
    /// </summary>
    static float sizeSecond;

    public Camera firstPerson;
    public Camera beadPerson;
    public GameObject canvasSleeping;
    public GameObject canvasGame;
    public Text textSleeping;
    public Camera myCamera;

    public GameObject sleepingCharacter;



    void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem (newNamePerson, newTextDialogue) );
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The volume is taken once at Start, so later changes to setVolume do not reach this
        // source.
        audioVoiceSource.volume = InventoryCollection.setVolume;

        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        loadDialogueItems();

    }

    void loadDialogueItems()
    {

        if (InventoryCollection.language == 1)
        {

            addDialogue("", "Ďalší deň ráno ...");
            // Empty text gives a 2-second pause at index 1, while the sleeping canvas is hidden
            // and nothing is printed.
            addDialogue("", "");
            addDialogue("", "V noci som mal zvláštny sen..");
            addDialogue("", "Niečo mi stále pripomínalo Adrein denník..");

            addDialogue("", "Mal by som pohladať ten denník..");
            addDialogue("", "Niečo mi hovorí že som v denníku niečo prehliadol..");
            addDialogue("", "Určite tam bude nejaká stránka ktorú som prehliadol..");
        }
        else
        {
            addDialogue("", "Next morning ...");
            addDialogue("", "");
            addDialogue("", "At night I had a special dream..");
            addDialogue("", "Something still reminded my Andrea's diary..");
            addDialogue("", "I should look at that diary..");
            addDialogue("", "Something tells me I'been overwhelmed in the diary..");
            addDialogue("", "Definitely there will be some page that I overlooked..");
        }

    }

    IEnumerator getDialogue()
    {
        

        while (dialogueItem.Count > dialoguePositionIndex)
        {
            audioVoiceSource.Stop();
            sizeSecond = getSizeSecond();

            // Index 0 sets up the cutscene. Its text goes to textSleeping instead of showDialogue,
            // and showDialogue is cleared so no earlier text stays in it.
            if (dialoguePositionIndex == 0)
            {
                firstPerson.enabled = false;
                beadPerson.enabled = true;
                sleepingCharacter.SetActive(true);
                canvasGame.SetActive(false);
                canvasSleeping.SetActive(true);
                textSleeping.text = dialogueItem[dialoguePositionIndex].textDialogue;

                showDialogue.text = "";
            }
            else
            {
                // Index 1 only hides the sleeping canvas, and its empty line is never printed.
                if (dialoguePositionIndex == 1)
                {
                    canvasSleeping.SetActive(false);
                }
                else
                {
                    if(dialoguePositionIndex == 2)
                    {
                        // The panel is first shown here rather than in Update, so it stays hidden
                        // through indices 0 and 1.
                        dialoguePanel.SetActive(true);

                        // Every name in this script is empty, so the printed text starts with a
                        // space.
                        showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + " " + dialogueItem[dialoguePositionIndex].textDialogue;
                    }
                    else
                    {
                        showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + " " + dialogueItem[dialoguePositionIndex].textDialogue;
                    }
                    
                }
                
            }


            

            // When voice is non-empty, it needs a clip for each of the seven indices, including
            // the empty line. English clips play only when both arrays are non-empty.
            if (voice.Length > 0)
            {
                if (InventoryCollection.language == 1)
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10.0f);
                else
                {
                    if (voiceEn.Length > 0)
                        audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10.0f);
                }
                    
            }

            dialoguePositionIndex += 1;


            yield return new WaitForSeconds(sizeSecond);

        }

        // Hides the panel that index 2 opened.
        dialoguePanel.SetActive(false);

        dialoguePositionIndex = 0;

        // Reverses the changes made at index 0, apart from canvasSleeping, which index 1 already
        // hid.
        firstPerson.enabled = true;
        beadPerson.enabled = false;
        sleepingCharacter.SetActive(false);
        canvasGame.SetActive(true);

        // Once this is set, the check in Update rejects any further clicks on the bed.
        ActivityCollection.setTaskCompleted("find_bed_and_sleep", true);

    }

    float getSizeSecond()
    {
        float sizeSecondCalc;
        // Length divided by speedDialogue, rounded; for example, 40 characters at speed 10 give 4
        // seconds. Anything of 1 or less becomes 2, so the empty line at index 1 lasts 2 seconds.
        sizeSecondCalc = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);
        if (sizeSecondCalc <= 1)
            sizeSecondCalc = 2;
       return sizeSecondCalc;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
        {


            RaycastHit hit;
            // The task check comes first, so once the task is done the raycast is skipped
            // entirely.
            if (!ActivityCollection.checkIsTaskComleted("find_bed_and_sleep") &&
                Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0.0F)), out hit, InventoryCollection.hitSize)
                && hit.collider.gameObject.tag == "bed")
            {

                dialogueItem.Clear();
                loadDialogueItems();
                
                
                // The task is only marked at the end, so a click on the bed during the cutscene
                // restarts it from index 0.
                StopAllCoroutines();
                dialoguePositionIndex = 0;
                StartCoroutine(getDialogue());

            }



        }



    }
}
