/*
 * Plays a timed dialogue sequence when the player presses E or clicks while aiming at a matching
 * object and the ActivityCollection task check reports it unfinished. Update raycasts from
 * myCamera, rebuilds the dialogue list, resets the position and restarts the getDialogue
 * coroutine. The coroutine shows one item at a time, switches to the bed camera and sleeping
 * canvas for the first item, plays the voice clip with the same index and waits a delay based on
 * text length. When the list runs out it restores the first-person camera and game canvas, calls
 * ActivityCollection.setTaskCompleted and resets the position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimationControllerDefault : MonoBehaviour
{
    /// <summary>
    /// Update and the coroutine share this list and the index below, which points at the next item
    /// the coroutine will show.
    /// </summary>
    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;
    public Text showDialogue;
    public GameObject dialoguePanel;

    public AudioClip[] voice;
    public AudioClip[] voiceEn;

    private AudioSource audioVoiceSource;

    public Text cursorTextHit;

    /// <summary>
    /// Because it is static, every instance of this component shares and overwrites this delay.
    /// </summary>
    private static float sizeSecond;
    public Camera firstPerson;
    public Camera beadPerson;

    public GameObject canvasSleeping;
    public GameObject canvasGame;
    public Text textSleeping;
    public Camera myCamera;
    public GameObject sleepingCharacter;

    void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    // Start is called before the first frame update
    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The volume is read once at start, so later changes to InventoryCollection.setVolume do
        // not reach this source.
        audioVoiceSource.volume = InventoryCollection.setVolume;
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        loadDialogueItems();
    }

    void loadDialogueItems()
    {
        if (InventoryCollection.language == 1)
        {
            
        } else
        {
           
        }
    }

    IEnumerator getDialogue()
    {
        // If the list is empty, the loop is skipped and the scene is restored at once.
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            sizeSecond = getSizeSecond();
            // For the first item, its text goes to the sleeping canvas and the panel text is
            // cleared.
            if (dialoguePositionIndex == 0)
            {
                firstPerson.enabled = false;
                beadPerson.enabled = true;
                sleepingCharacter.SetActive(true);
                canvasGame.SetActive(false);
                canvasSleeping.SetActive(true);
                textSleeping.text = dialogueItem[dialoguePositionIndex].textDialogue;
                showDialogue.text = "";
            } else if (dialoguePositionIndex == 1)
            {
                // The second item only hides the sleeping canvas, so the panel still shows the
                // text cleared for the first item.
                canvasSleeping.SetActive(false);
            }
            else if (dialoguePositionIndex == 2)
            {
                showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + " " + dialogueItem[dialoguePositionIndex].textDialogue;
            } else
            {
                showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + " " + dialogueItem[dialoguePositionIndex].textDialogue;
            }
            // Clips are indexed by the dialogue position, so clip i belongs to item i; language 1
            // selects voice, and any other value selects voiceEn.
            if (voice.Length!=0)
            {
                if (InventoryCollection.language == 1)
                {
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10);
                }
                else
                {
                    audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10);
                }
            }
            // The index advances before the wait, so the next pass reads the next item, while the
            // delay comes from the item just shown.
            dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }
        dialoguePanel.SetActive(false);
        ActivityCollection.setTaskCompleted("");
        dialoguePositionIndex = 0;
        firstPerson.enabled = true;
        beadPerson.enabled = false;
        sleepingCharacter.SetActive(false);
        canvasGame.SetActive(true);
    }

    private float getSizeSecond()
    {
        // The delay is the text length divided by the speed and rounded, for example 40 characters
        // at speed 10 gives 4 seconds; a result of 1 or less becomes 2.
        float loadedsize = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);
        if (loadedsize <=1)
        {
            loadedsize = 2;
        }
        return loadedsize;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
        {
             RaycastHit hit;
            // The ray is cast only while the task is unfinished and only reaches
            // InventoryCollection.hitSize.
            if (!ActivityCollection.checkIsTaskComleted("") && Physics.Raycast(myCamera.ScreenPointToRay(Input.mousePosition), out hit, InventoryCollection.hitSize))
            {
                if (hit.collider.gameObject.tag == "")
                {
                    //ACTIVITY: dialogue
                    dialogueItem.Clear();
                    // The list is cleared before reloading so repeated clicks do not add items
                    // twice.
                    loadDialogueItems();
                    dialoguePanel.SetActive(true);
                    // Any running sequence is stopped first, so a new click restarts from item 0
                    // instead of running two sequences at once.
                    StopAllCoroutines();
                    dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());
                }
            }
        }
    }
}
