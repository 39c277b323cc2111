/*
 * Plays a voiced conversation when the player clicks or presses E on the matching tagged object
 * while ActivityCollection reports the task as not done. Update rebuilds the line list and starts
 * the getDialogue coroutine. For each line, the coroutine shows it, plays its clip for the current
 * language and waits a time based on its length. At the end it hides the panel and reports to
 * ActivityCollection.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DialogueDefault : MonoBehaviour {

    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;
    public Text showDialogue;
    public Text cursorTextHit;
    public GameObject dialoguePanel;
    public AudioClip[] voice;
    public AudioClip[] voiceEn;
    private AudioSource audioVoiceSource;

    /// <summary>
    /// Static, so all DialogueDefault instances share it. Each coroutine writes it just before its
    /// own wait.
    /// </summary>
    static float sizeSecond;

    void addDialogue(string newNamePerson, string newTextDialogue){
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start () {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        loadDialogueItems();
    }

    void loadDialogueItems(){
    }

    IEnumerator getDialogue(){
        while(dialogueItem.Count > dialoguePositionIndex){
            sizeSecond = getSizeSecond();
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": "+dialogueItem[dialoguePositionIndex].textDialogue;
            // An empty voice array skips audio; otherwise voice and voiceEn must each have a clip
            // for every line index.
            if(voice.Length>0){
                if(InventoryCollection.language==1){
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10F);
                } else {
                    audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10F);
                }
            }
            dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }
        dialoguePanel.SetActive(false);
        ActivityCollection.setTaskCompleted("", false);
        dialoguePositionIndex=0;
    }

    float getSizeSecond(){
        float size = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length/InventoryCollection.speedDialogue);
        // Results of 0 or 1 become 2, so every line stays up for at least 2 seconds.
        if(size <= 1){
            size = 2;
        }
        return size;
    }

    void Update () {
        if(Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
            RaycastHit hitActivity;
            if(!ActivityCollection.checkIsTaskComleted("")){
                if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitActivity, InventoryCollection.hitSize) && hitActivity.collider.gameObject.tag == "")
                {
                    dialogueItem.Clear();
                    loadDialogueItems();
                    dialoguePanel.SetActive(true);
                    // Stopping any running coroutine before resetting the index keeps an earlier
                    // run from advancing the shared index. A repeated press restarts from the
                    // first line.
                    StopAllCoroutines();
                    dialoguePositionIndex=0;
                    StartCoroutine(getDialogue());

                }
            }
        }
    }
}
