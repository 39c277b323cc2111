/*
 * Runs a short talk with a shop attendant. Pressing E or keypad Enter while a ray from the screen
 * centre hits a collider tagged "DialogueSalesman" reloads a fixed four-line script in the current
 * language. The script plays line by line with voice clips in a panel that closes at the end. It
 * has no conditions and no effect on inventory or tasks, so it can be repeated at any time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SalesmanRandomDialogueController : MonoBehaviour
{
    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    /// <summary>
    /// Clips are picked by line position, so each array needs one clip per script line in the same
    /// order. An empty voice array turns off audio in both languages.
    /// </summary>
    public AudioClip[] voice;
    public AudioClip[] voiceEn;

    private AudioSource audioVoiceSource;

    private static float sizeSecond;

    public Camera myCamera;

    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;

        dialoguePanel.SetActive(false);

        dialogueItem = new List<DialogueItem>();
        // Update reloads the script before each talk, so this fill is only the initial content.
        loadDialogueItems();   
    }



    private void loadDialogueItems()
    {

        if (InventoryCollection.language == 1)
        {
            addDialogue("Obsluha", "Dobrý deň, prajete si niečo?");
            addDialogue("Ja", "Dobrý deň, zatiaľ nie. Ale ďakujem za ochotu.");
            addDialogue("Obsluha", "Neni zač.. ak by ste niečo potreboval dajte vedieť.");
            addDialogue("Ja", "Dobre.");
        }
        else
        {
            addDialogue("Salesman", "Good day, do you want something?");
            addDialogue("My", "Good day, not yet. But thank you for your willingness.");
            addDialogue("Salesman", "You arenot.. if you need something to know.");
            addDialogue("My", "All right.");
        }
    }

    IEnumerator getDialogue()
    {
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            audioVoiceSource.Stop();

            // Computed before the index moves on, so the wait matches the line being shown.
            sizeSecond = getSizeSecond();

            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": " + dialogueItem[dialoguePositionIndex].textDialogue;

            if (voice.Length != 0)
            {

                if (InventoryCollection.language == 1)
                {
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10f);
                }
                else if (voiceEn.Length != 0)
                {

                    audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10f);
                }
            }

            dialoguePositionIndex++;

            yield return new WaitForSeconds(sizeSecond);
        }
        // Closing the panel and resetting the index readies the next talk.
        dialoguePanel.SetActive(false);   
        dialoguePositionIndex = 0;
    }

    private float getSizeSecond()
    {
        // Text length over the dialogue speed, rounded. One second or less becomes 2, so a short
        // line like "Dobre." still stays up 2 seconds.
        float second = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);

        if (second <= 1)
        {
            second = 2;
        }

        return second;
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            RaycastHit hit;

            if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize))
            {
                if (hit.collider.gameObject.tag == "DialogueSalesman")
                {
                    dialogueItem.Clear();
                    loadDialogueItems();
                    dialoguePanel.SetActive(true);

                    // Stops a talk in progress so a repeated press restarts at the first line
                    // instead of two coroutines sharing one index.
                    StopAllCoroutines();
                    dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());
                }
            }
        }

    }
}
