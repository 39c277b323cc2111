/*
 * Shows a one-line policeman reply that points the player to the next desk, triggered by E or a
 * left-click on an object tagged DialoguePolicemanRandom. Update reloads the line in the current
 * language and restarts getDialogue. The coroutine prints the line with the speaker name,
 * optionally plays a voice clip, waits for the length-based time and hides the panel. No inventory
 * or task state changes, so the reply repeats on every click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PolicemanRandomDialog : MonoBehaviour
{

    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    public AudioClip[] voice;
    public AudioClip[] voiceEn;
    AudioSource audioVoiceSource; // to play voice
    /// <summary>
    /// Static, so every instance shares one value. Each loop step overwrites it before waiting.
    /// </summary>
    static float sizeSecond;
    public Camera myCamera;


    void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The volume is taken once at Start.
        audioVoiceSource.volume = InventoryCollection.setVolume;

        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        loadDialogueItems();

    }

    void loadDialogueItems()
    {

        if (InventoryCollection.language == 1)
        {

            addDialogue("Policajt", "Teraz nemôžem. Skúste o stôl vedľa.");
        }
        else
        {

            addDialogue("Policeman", "I cant now. Try the next desk.");
        }

    }


    IEnumerator getDialogue()
    {


        // The script has one line, so this loop runs a single time.
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            audioVoiceSource.Stop();
            sizeSecond = getSizeSecond();

            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": " + dialogueItem[dialoguePositionIndex].textDialogue;



            // A non-empty voice array needs only a clip at index 0. English clips require both
            // arrays to be non-empty.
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

        dialoguePanel.SetActive(false);
        // Resetting here leaves the index at 0 for the next trigger.
        dialoguePositionIndex = 0;

    }

    float getSizeSecond()
    {
        float sizeSecondCalc;
        // For example, 30 characters at speed 10 give 3 seconds. Results of 1 or less become 2,
        // the minimum on-screen time.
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
            // Casts from viewport centre up to hitSize. Only colliders tagged
            // DialoguePolicemanRandom start this reply.
            if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0.0F)), out hit, InventoryCollection.hitSize)
                && hit.collider.gameObject.tag == "DialoguePolicemanRandom")
            {

                dialogueItem.Clear();
                loadDialogueItems();
                dialoguePanel.SetActive(true);
                // Cancels a run still waiting, so repeated clicks restart the timer instead of
                // stacking coroutines.
                StopAllCoroutines();
                dialoguePositionIndex = 0;
                StartCoroutine(getDialogue());

            }



        }



    }
}
