/*
 * Plays a four-line conversation with a voice clip per line when E is pressed inside this object's
 * trigger. The language comes from InventoryCollection.language. Update starts a repeating call to
 * getDialogue, which shows the next line and plays the matching clip from shoot on this
 * GameObject's AudioSource. After the last line it ends the run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogueCollectionVoice : MonoBehaviour {

    private int dialoguePositionIndex;
    private List<DialogueItem> dialogueItem = new List<DialogueItem>();
    private bool inTrigger;

    public Text showDialogue;
    public GameObject dialoguePanel;
    /// <summary>
    /// Clips are looked up by line index, so the array needs at least as many entries as there are
    /// lines, in the same order; a shorter array throws when its end is passed.
    /// </summary>
    public AudioClip[] shoot;

    private AudioSource audioVoiceSource;

    void addDialogue(string newNamePerson, string newTextDialogue){
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start () {
        audioVoiceSource = GetComponent<AudioSource>();
        dialoguePanel.SetActive(false);
        if(InventoryCollection.language==1){
            addDialogue("Doktor", "Dobrý deň, ako Vám pomôžem?");
            addDialogue("Ja", "Krvácam vedeli by ste ma ošetriť?");
            addDialogue("Doktor", "Áno, samozrejme hneď to bude.");
            addDialogue("Ja", "Ďakujem.");
        } else {
            addDialogue("Doctor", "Good day, how i can help you?");
            addDialogue("My", "I am bleeding.. You can help me?");
            addDialogue("Doctor", "Yes of course.");
            addDialogue("My", "Thanks.");
        }
        
    }

    public void addD(string newPerson, string newDialogue){
        addDialogue(newPerson, newDialogue);
    }

    void getDialogue(){
        if (dialogueItem.Count > dialoguePositionIndex){
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": "+dialogueItem[dialoguePositionIndex].textDialogue;
            // Volume scale 10 multiplies the source volume for this clip only.
            audioVoiceSource.PlayOneShot(shoot[dialoguePositionIndex], 10F);
            dialoguePositionIndex++;
        } else {
            CancelInvoke();
            dialoguePanel.SetActive(false);
            dialoguePositionIndex=0;
        }
    }
    float getSizeSecond(){
        // The line at index 0 sets the spacing for the whole run, e.g. 30 characters give 6
        // seconds between lines.
        return Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length/5);
    }

    // the trigger is seen on each physics step, the key press once a frame in Update
    void FixedUpdate(){
        inTrigger = false;
    }

    void OnTriggerStay (Collider other){
        inTrigger = true;
    }

    void Update(){
        if(inTrigger && Input.GetKeyDown(KeyCode.E) && !dialoguePanel.activeSelf){
            float setSize = getSizeSecond();
            dialoguePanel.SetActive(true);
            InvokeRepeating("getDialogue",0, setSize);
        } 
    }
}
