/*
 * Builds a fixed four-line doctor conversation and hands it, with the text field and panel, to a
 * DialogueCollectionUse. Every E press then calls dialogueStart on it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueAction : MonoBehaviour
{
    private DialogueCollectionUse dialogue;
    private List<DialogueItem> dialogueItem = new List<DialogueItem>();
    public Text showDialogue;
    public GameObject dialoguePanel;

    // Start is called before the first frame update
    void Start()
    {
        dialogueItem.Add(new DialogueItem("Doktor", "Dobrý deň, ako Vám pomôžem?"));
        dialogueItem.Add(new DialogueItem("Ja", "Krvácam vedeli by ste ma ošetriť?"));
        dialogueItem.Add(new DialogueItem("Doktor", "Áno, samozrejme hneď to bude."));
        dialogueItem.Add(new DialogueItem("Ja", "Ďakujem."));
        // Created in Start, so Update's call depends on Start having run first.
        dialogue = new DialogueCollectionUse(showDialogue, dialoguePanel, dialogueItem);
    }

    // Update is called once per frame
    void Update()
    {
        // No raycast or distance check is done here; any E press reaches the dialogue.
        if (Input.GetKeyDown(KeyCode.E))
        {
            dialogue.dialogueStart();
        }
    }
}
