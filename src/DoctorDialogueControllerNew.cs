/*
 * Plays a one-time conversation with the doctor when the player presses E or joystick button 11
 * while the centre of myCamera's view hits an object tagged Doctor within
 * InventoryCollection.hitSize. Update rebuilds the line list for the current language and starts
 * getDialogue. getDialogue shows each line for a time based on its length and plays a matching
 * clip. After the last line it hides the blood image, sets find_hospital complete and sets
 * find_cemetery_key incomplete. The find_hospital check in Update then keeps the conversation from
 * starting again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DoctorDialogueControllerNew : MonoBehaviour
{ 
    /// <summary>
    /// The dialogue item.
    /// </summary>
    protected List<DialogueItem> dialogueItem;

    /// <summary>
    /// The dialogue position index.
    /// </summary>
    protected int dialoguePositionIndex;

    /// <summary>
    /// The show dialogue.
    /// </summary>
    public Text showDialogue;

    /// <summary>
    /// The dialogue panel.
    /// </summary>
    public GameObject dialoguePanel;

    /// <summary>
    /// The voice.
    /// </summary>
    public AudioClip[] voice;
    /// <summary>
    /// English clips are looked up at the same index as the line shown. They are used only when the
    /// language is not 1 and voice is non-empty.
    /// </summary>
    public AudioClip[] voiceEn;

    /// <summary>
    /// The audio voice source.
    /// </summary>
    private AudioSource audioVoiceSource;

    /// <summary>
    /// Hidden when the conversation ends.
    /// </summary>
    public Image blood;

    /// <summary>
    /// The size second.
    /// </summary>
    static float sizeSecond;

    public Camera myCamera;
  
    /// <summary>
    /// Adds the dialogue.
    /// </summary>
    /// <param name="newNamePerson">New name person.</param>
    /// <param name="newTextDialogue">New text dialogue.</param>
    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        this.dialogueItem.Add(new DialogueItem(newNamePerson,newTextDialogue));
    }
    // Start is called before the first frame update
    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;
        this.dialoguePanel.SetActive(false);
        this.dialogueItem = new List<DialogueItem>();
        this.loadDialogueItems();
        
    }


    /// <summary>
    /// The line order here must match the clip order in voice and voiceEn.
    /// </summary>
    private void loadDialogueItems()
    {
        if (InventoryCollection.language == 1)
        {
            this.addDialogue("Doktor", "Dobrý deň, ako Vám pomôžem?");
            this.addDialogue("Ja", "Krvácam vedeli by ste ma ošetriť?");
            this.addDialogue("Doktor", "Áno, samozrejme hneď to bude.");
            this.addDialogue("Ja", "Ďakujem.");
            this.addDialogue("Ja", "Stratil som doklady a klúče vedeli by ste mi pomôcť.");
            this.addDialogue("Doktor", "S týmto Vám nepomôžem, skúste sa spýtať na polícií.");
            this.addDialogue("Ja", "Skúsim, ďakujem.");
        }
        else
        {
            this.addDialogue("Doctor", "Good day, how i can help you?");
            this.addDialogue("My", "I am bleeding.. You can help me?");
            this.addDialogue("Doctor", "Yes of course.");
            this.addDialogue("My", "Thanks.");
            this.addDialogue("My", "I lost my ID card and keys, you can help me?");
            this.addDialogue("Doctor", "I dont help you with this, try to ask on police.");
            this.addDialogue("My", "I try, thanks.");
        }

    }

    /// <summary>
    /// Gets the dialogue.
    /// </summary>
    /// <returns>The dialogue.</returns>
    IEnumerator getDialogue()
    {
        // With an empty list the loop is skipped, and the ending steps run at once.
        while (this.dialogueItem.Count > this.dialoguePositionIndex)
        {
            audioVoiceSource.Stop();
            sizeSecond = getSizeSecond();
            this.showDialogue.text = this.dialogueItem[this.dialoguePositionIndex].namePerson + ": " + this.dialogueItem[this.dialoguePositionIndex].textDialogue;
            

            // When voice is empty, no clip plays in either language.
            if (voice.Length > 0)
            {
                if (InventoryCollection.language == 1)
                {
                    audioVoiceSource.PlayOneShot(voice[this.dialoguePositionIndex], 10f);
                }
                else {
                    if (voiceEn.Length > 0)
                    {
                        audioVoiceSource.PlayOneShot(voiceEn[this.dialoguePositionIndex], 10f);
                    }
                        
                }
            }
            // The index is advanced before the wait, so the loop test then checks the next line.
            this.dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }
        // Reached only when all lines have played. A run stopped by StopAllCoroutines applies none
        // of these task or image changes.
        this.dialoguePanel.SetActive(false);
        this.blood.gameObject.SetActive(false);
        // The same ending clears find_cemetery_key and marks find_hospital.
        ActivityCollection.setTaskCompleted("find_cemetery_key", false);
        ActivityCollection.setTaskCompleted("find_hospital", true);
        dialoguePositionIndex = 0;
    }

    /// <summary>
    /// Gets the size second.
    /// </summary>
    /// <returns>The size second.</returns>
    private float getSizeSecond() {

        // Example: 40 characters at speedDialogue 10 give 4 seconds. Any result of 1 or less
        // becomes 2 seconds.
        float second = Mathf.Round(this.dialogueItem[this.dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);
        if (second <= 1) {
            second = 2f;
        }

        return  second;
    }
    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Joystick1Button11)) {
            RaycastHit hit;
            // find_hospital is set only after the last line, so a press during the conversation
            // restarts it from the first line.
            if (!ActivityCollection.checkIsTaskComleted("find_hospital") &&
                Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize) &&
                hit.collider.gameObject.tag == "Doctor") {

                this.dialogueItem.Clear();
                this.loadDialogueItems();

                dialoguePanel.SetActive(true);

                StopAllCoroutines();
                this.dialoguePositionIndex = 0;
                StartCoroutine(getDialogue());
            }
        }
    }
}
