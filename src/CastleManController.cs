/*
 * Runs a two-stage conversation with the castle man when the player presses E or joystick button
 * 11 while aiming at an object tagged DialogueCastleMan. The first stage needs find_diary complete
 * and find_castle not yet complete; it plays the intro lines and, when they end, marks
 * find_castle. The second stage takes golden cups from the active inventory slot, and after three
 * it plays the closing lines and marks find_3_golden_cups. Both stages share dialogueItem,
 * dialoguePositionIndex and typeVoice, and getDialogue reads set_complete_task only after its last
 * line to know which task to mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CastleManController : MonoBehaviour
{
    /// <summary>
    /// The item of the dialogue.
    /// </summary>
    protected List<DialogueItem> dialogueItem;

    /// <summary>
    /// The dialogue position index.
    /// </summary>
    protected int dialoguePositionIndex;

    /// <summary>
    /// The type voice.
    /// </summary>
    private int typeVoice = 1;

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
    public AudioClip[] voiceEn;

    /// <summary>
    /// The voice2.
    /// </summary>
    public AudioClip[] voice2;
    /// <summary>
    /// Clips for the cups-completed lines, chosen when typeVoice is 2. They are indexed by line
    /// position, so when voice is non-empty voice2 needs one clip per closing line.
    /// </summary>
    public AudioClip[] voiceEn2;

    /// <summary>
    /// The audio voice source.
    /// </summary>
    private AudioSource audioVoiceSource;

    /// <summary>
    /// The cursor text hit.
    /// </summary>
    public Text cursorTextHit;

    /// <summary>
    /// The size second.
    /// </summary>
    static float sizeSecond;

    /// <summary>
    /// Name of the task that getDialogue marks complete after its last line. It is read only at
    /// that point, so setting it right after StartCoroutine still takes effect.
    /// </summary>
    private string set_complete_task = "find_castle";

    /// <summary>
    /// The golden cups count.
    /// </summary>
    private int golden_cups_count = 0;

    public Camera myCamera;

    /// <summary>
    /// Adds the dialogue.
    /// </summary>
    /// <param name="newNamePerson">New name person.</param>
    /// <param name="newTextDialogue">New text dialogue.</param>
    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        this.dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    // Start is called before the first frame update
    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;
        this.dialoguePanel.SetActive(false);
        this.dialogueItem = new List<DialogueItem>();

        loadDialogueItems();

    }

    /// <summary>
    /// Loads the dialogue items.
    /// </summary>
    private void loadDialogueItems()
    {

        // Makes getDialogue use voice and voiceEn. It must be set before the coroutine starts,
        // because the clip set is chosen again on every line.
        typeVoice = 1;

        // Language 1 picks the first set of lines and any other value picks the second. The line
        // order must match the clip order, because clips are looked up by the same index.
        if (InventoryCollection.language == 1)
        {


            this.addDialogue("Ja", "Zdravím, riešim záhadu tohto hradu na ktorom kedysi dávno žila dievčina menom Andrea.");
            this.addDialogue("Hradný muž", "No o tomto by som sa s Vami nerád rozprával. Je to trochu chúlostivá vec.");
            this.addDialogue("Ja", "Naozaj potrebujem súrne informácie o nej. No hlavne niekde v hrade by sa mala nachádzať jej tajná skrýša.");
            this.addDialogue("Hraný muž", "No to vieš už teraz až priveľa.");
            this.addDialogue("Hradný muž", "Mám nápad. Na tomto hrade by sa mali nachádzať tri zlaté čaše.");
            this.addDialogue("Hradný muž", "Dones mi tieto tri zlaté čaše a ja ti poviem kde je ten úkryt ktorý hľadáš.");
            this.addDialogue("Ja", "Dobre pokúsim sa ich nájsť.");
        }
        else
        {
            this.addDialogue("My", "Hello, I solved the mystery of this castle on witch once a girl named Andrea lived.");
            this.addDialogue("Castleman", "Well, I would not talk to you about this. It's a bit of a sensitive thing.");
            this.addDialogue("My", "I really need information about it. Especially somewhere in the steal should be a secret hiding place.");
            this.addDialogue("Castleman", "Well, you know already a lot");
            this.addDialogue("Castleman", "I have an idea. There should be three golden cups in this castle.");
            this.addDialogue("Castleman", "Give me these golden cups and I'll tell you whre the hidden secret place you're looking for.");
            this.addDialogue("My", "I will try to find them golden cups.");

        }
    }

    /// <summary>
    /// Loads the dialogue items cups completed.
    /// </summary>
    private void loadDialogueItemsCupsCompleted()
    {

        typeVoice = 2;

        if (InventoryCollection.language == 1)
        {
            this.addDialogue("Hradný muž", "Takže našiel si tri zlaté čaše a za to ti ďakujem.");
            this.addDialogue("Hradný muž", "Tajnú skrýšu ktorú hľadáš nájdeš za krbom v hradnej izbe.");
            this.addDialogue("Hradný muž", "Len určite tam nechoď nepripravený.. može to byť veľmi nebezpečné.");
            this.addDialogue("Ja", "Ďakujem, to som potreboval vedieť.");
        }
        else
        {
            this.addDialogue("Castleman", "So he found three golden cups and thank you for that.");
            this.addDialogue("Castleman", "The hidding place you find behind the fireplace in the castle room.");
            this.addDialogue("Castleman", "Just do not go unpaved there.. it can very dangerous.");
            this.addDialogue("My", "Thank you. I needed this know.");
        }
    }



    /// <summary>
    /// Gets the dialogue.
    /// </summary>
    /// <returns>The dialogue.</returns>
    IEnumerator getDialogue()
    {
        // Shows one line per pass, from dialoguePositionIndex to the end of the list. With an
        // empty list nothing is shown, and the method goes straight to hiding the panel and
        // marking the task.
        while (this.dialogueItem.Count > this.dialoguePositionIndex)
        {
            audioVoiceSource.Stop();
            sizeSecond = getSizeSecond();
            this.showDialogue.text = this.dialogueItem[this.dialoguePositionIndex].namePerson + ": " + this.dialogueItem[this.dialoguePositionIndex].textDialogue;

            

            // When voice is empty, no audio plays at all, including the typeVoice 2 clips.
            if (voice.Length > 0)
            {
                if (typeVoice == 1)
                {
                    if (InventoryCollection.language == 1)
                    {
                        audioVoiceSource.PlayOneShot(voice[this.dialoguePositionIndex], 10f);
                    }
                    else
                    {
                        if (voiceEn.Length > 0)
                        {
                            audioVoiceSource.PlayOneShot(voiceEn[this.dialoguePositionIndex], 10f);
                        }
                            
                    }

                }
                else if (typeVoice == 2)
                {
                    if (InventoryCollection.language == 1)
                    {
                        audioVoiceSource.PlayOneShot(voice2[this.dialoguePositionIndex], 10f);
                    }
                    else
                    {
                        if (voiceEn2.Length > 0)
                        {
                            audioVoiceSource.PlayOneShot(voiceEn2[this.dialoguePositionIndex], 10f);
                        }
                            
                    }
                }
            }

            this.dialoguePositionIndex++;
            // A line with 40 characters at speedDialogue 10 stays on screen for 4 seconds.
            yield return new WaitForSeconds(sizeSecond);
        }
        // Reached only when every line has played. A run cut short by StopAllCoroutines never gets
        // here, so an interrupted dialogue marks no task.
        this.dialoguePanel.SetActive(false);





        dialoguePositionIndex = 0;
        // After the intro this marks find_castle, which closes the first stage and opens the cup
        // stage. After the closing lines it marks find_3_golden_cups, which closes the cup stage.
        ActivityCollection.setTaskCompleted(set_complete_task, true);




    }

    /// <summary>
    /// Gets the size second.
    /// </summary>
    /// <returns>The size second.</returns>
    private float getSizeSecond()
    {

        // The duration is the text length divided by InventoryCollection.speedDialogue, rounded to
        // whole seconds. Any result of 1 or less becomes 2. Example: 8 characters at speed 10
        // round to at most 1, so the line gets 2 seconds.
        float second = Mathf.Round(this.dialogueItem[this.dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);
        if (second <= 1)
        {
            second = 2f;
        }

        return second;
    }
  
    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Joystick1Button11))
        {
            // find_castle is set only when the intro ends, so pressing again during the intro
            // restarts it from the first line.
            if (!ActivityCollection.checkIsTaskComleted("find_castle") && ActivityCollection.checkIsTaskComleted("find_diary"))
            {
                RaycastHit hit;
                // The ray goes through the centre of myCamera's view and is limited to
                // InventoryCollection.hitSize.
                if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize) && hit.collider.gameObject.tag == "DialogueCastleMan")
                {
                    this.dialogueItem.Clear();
                    this.loadDialogueItems();
                    dialoguePanel.SetActive(true);

                    StopAllCoroutines();
                    this.dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());

                    set_complete_task = "find_castle";
                }
            }

        }


        // The second stage is checked on its own for the same key press. In the frame the intro
        // starts, find_castle is still incomplete, so this block cannot fire as well.
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Joystick1Button11))
        {


            RaycastHit hit;
            // Unlike the first stage, this ray follows the mouse position through Camera.main.
            if (!ActivityCollection.checkIsTaskComleted("find_3_golden_cups") && ActivityCollection.checkIsTaskComleted("find_castle") && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, InventoryCollection.hitSize) && hit.collider.gameObject.tag == "DialogueCastleMan")
            {
                // Each press counts at most one cup. The item is flagged for removal through
                // isDeleteItemIndex and deleteItemIndex rather than being removed here.
                if (InventoryCollection.activeItem == "golden_cup_1" || InventoryCollection.activeItem == "golden_cup_2" || InventoryCollection.activeItem == "golden_cup_3")
                {
                    InventoryCollection.isDeleteItemIndex = true;
                    InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;

                    this.golden_cups_count += 1;
                }
                // Once the count is 3, every later press restarts the closing dialogue, even
                // without a cup in hand, until find_3_golden_cups is marked.
                if (this.golden_cups_count == 3)
                {
                    set_complete_task = "find_3_golden_cups";
                    this.dialogueItem.Clear();
                    this.loadDialogueItemsCupsCompleted();

                    dialoguePanel.SetActive(true);
                    StopAllCoroutines();
                    this.dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());

                }

            }



        }
    }
}
