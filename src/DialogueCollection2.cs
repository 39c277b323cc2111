/*
 * Shows this object's own four dialogue lines, each ending in a 2, when E is pressed while any
 * collider stays in its trigger. Update invokes getDialogue repeatedly, and each call advances one
 * line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogueCollection2 : MonoBehaviour {

    private int dialoguePositionIndex;
    private List<DialogueItem> dialogueItem = new List<DialogueItem>();
    private bool inTrigger;

    public Text showDialogue;
    public GameObject dialoguePanel; 

    void addDialogue(string newNamePerson, string newTextDialogue){
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start () {
        dialoguePanel.SetActive(false);
        addDialogue("Doktor2", "Dobrý deň, ako Vám pomôžem?2");
        addDialogue("Ja2", "Krvácam vedeli by ste ma ošetriť?2");
        addDialogue("Doktor2", "Áno, samozrejme hneď to bude.2");
        addDialogue("Ja2", "Ďakujem.2");
    }

    public void addD(string newPerson, string newDialogue){
        addDialogue(newPerson, newDialogue);
    }

    void getDialogue(){
        Debug.Log(dialogueItem.Count+">"+dialoguePositionIndex); 
        // Once the index passes the last line, the next call cancels every Invoke on this
        // component, hides the panel and resets the index to 0, ready for the next press.
        if (dialogueItem.Count > dialoguePositionIndex){
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": "+dialogueItem[dialoguePositionIndex].textDialogue;
            dialoguePositionIndex++;
        } else {
            CancelInvoke();
            dialoguePanel.SetActive(false);
            dialoguePositionIndex=0;
        }
    }
    float getSizeSecond(){
        // Length/5 is an int division, e.g. 33 characters give 6 seconds. The value for the
        // current line is used as the spacing for every line of the run.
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
