/*
 * Builds a four-line exchange and passes it, together with the text field and panel, to a
 * DialogueCollectionUse that plays the lines; each E press asks that player to start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogueAction2 : MonoBehaviour {

    private List<DialogueItem> dialogueItem = new List<DialogueItem>();
    private DialogueCollectionUse dialogue;

    public Text showDialogue;
    public GameObject dialoguePanel;

    void Start () {
        dialogueItem.Add(new DialogueItem("Doktor2", "Dobrý deň, ako Vám pomôžem?2"));
        dialogueItem.Add(new DialogueItem("Ja2", "Krvácam vedeli by ste ma ošetriť?2"));
        dialogueItem.Add(new DialogueItem("Doktor2", "Áno, samozrejme hneď to bude.2"));
        dialogueItem.Add(new DialogueItem("Ja2", "Ďakujem.2"));
        // Update depends on this having run, since dialogue is unset until here.
        dialogue = new DialogueCollectionUse(showDialogue, dialoguePanel, dialogueItem);
    }

    void Update () {
        if(Input.GetKeyDown(KeyCode.E)){
            // Presses made while a conversation is still running are ignored inside dialogueStart.
            dialogue.dialogueStart();
        }
    }
}
