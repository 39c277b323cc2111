/*
 * Runs a conversation supplied by the caller, on demand. dialogueStart shows the panel and
 * repeatedly invokes getDialogue, which prints one line per call and closes the panel after the
 * last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogueCollectionUse : MonoBehaviour {

    private int dialoguePositionIndex;
    private List<DialogueItem> dialogueItem = new List<DialogueItem>();
    private Text showDialogue;
    private GameObject dialoguePanel; 

    public DialogueCollectionUse(Text newShowDialogue, GameObject newDialoguePanel, List<DialogueItem> newDialogueItem){
        showDialogue = newShowDialogue;
        dialoguePanel = newDialoguePanel; 
        // The list reference is kept, not copied, so addDialogue and deleteAllDialogue change the
        // caller's list too.
        dialogueItem = newDialogueItem;
    }

    public void addDialogue(string newNamePerson, string newTextDialogue){
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start () {
        dialoguePanel.SetActive(false);
    }

    public void addD(string newPerson, string newDialogue){
        addDialogue(newPerson, newDialogue);
    }

    public void getDialogue(){
        if (dialogueItem.Count > dialoguePositionIndex){
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": "+dialogueItem[dialoguePositionIndex].textDialogue;
            dialoguePositionIndex++;
        } else {
            CancelInvoke();
            dialoguePositionIndex=0;
            dialoguePanel.SetActive(false);
        }
    }
    float getSizeSecond(){
        float size = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length/5);
        if(size < 1){
            // Clamps the interval to at least 1 second, e.g. a 4-character line gives 0, which
            // becomes 1.
            size = 1;
        }
        return size;
    }

    public void dialogueStart(){
        // A non-zero index means a run is under way, so a second call is ignored until that run
        // ends.
        if(dialoguePositionIndex > 0) return;
        float setSize = getSizeSecond();
        dialoguePanel.SetActive(true);
        InvokeRepeating("getDialogue",0, setSize);
    }

    public void deleteAllDialogue(){
        dialogueItem.Clear();
    }
}
