/*
 * Plain holder for one line of dialogue: the speaker's name and the spoken text, both set by the
 * constructor.
 */
using UnityEngine;

public class DialogueItem : MonoBehaviour {
    public string namePerson;
    public string textDialogue;

    public DialogueItem(string newNamePerson, string newTextDialogue){
        namePerson = newNamePerson;
        textDialogue = newTextDialogue;
    }
}
