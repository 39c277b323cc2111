/*
 * Drives the fireplace interaction when the player presses E or joystick button 11 while the
 * centre of myCamera's view hits an object tagged DialogueFireplace. The stage depends on task
 * flags. After find_3_golden_cups, the first visit plays lines that mark find_castle_fireplace
 * when they end. With the gun bought and active, a single line plays; at its end getDialogue frees
 * the cursor, swaps canvasGame for canvasGoToSecretPlace and flags the gun for removal. Visits
 * with the gun bought but not in hand swap the canvases directly until kill_all_ghost is complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FireplaceController : MonoBehaviour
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
    /// The size second.
    /// </summary>
    static float sizeSecond;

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
    /// Clips for the gun line, used when typeVoice is 2 and indexed per line like voice.
    /// </summary>
    public AudioClip[] voiceEn2;


    /// <summary>
    /// The canvas goto secret place.
    /// </summary>
    public GameObject canvasGoToSecretPlace;
    /// <summary>
    /// Hidden when canvasGoToSecretPlace is shown.
    /// </summary>
    public GameObject canvasGame;

    /// <summary>
    /// The audio voice source.
    /// </summary>
    private AudioSource audioVoiceSource;

    /// <summary>
    /// The cursor text hit.
    /// </summary>
    public Text cursorTextHit;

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

        // Makes getDialogue use voice and voiceEn. Both loaders set this, because the coroutine
        // reads it on every line.
        typeVoice = 1;

        if (InventoryCollection.language == 1)
        {
            this.addDialogue("Ja", "Tak toto je asi ten krb o ktorom hovoril.");
            this.addDialogue("Ja", "Určite tu bude nejaký tajný mechanizmus.");
            this.addDialogue("Ja", "Teraz tu tajnú skrýšu nebudem otvárať.");
            this.addDialogue("Ja", "Musím najskôr zohnať pištol so zlatými nábojmi až potom tam pôjdem.");
        }
        else
        {
            this.addDialogue("My", "So this is the fireplace he spoke about.");
            this.addDialogue("My", "It will be a secret mechanism here.");
            this.addDialogue("My", "Now I will not open the secret hiding place.");
            this.addDialogue("My", "I have to get a gun with golden bullets before I go there.");
        }

    }

    /// <summary>
    /// Loads the dialogue items have gun.
    /// </summary>
    private void loadDialogueItemsIHaveGun()
    {

        // Switches to voice2 and voiceEn2 for the single gun line. When voice is non-empty, voice2
        // therefore needs an entry at index 0.
        typeVoice = 2;
        if (InventoryCollection.language == 1)
        {
            this.addDialogue("Ja", "Takže mám pistoľ zo zlatými nábojmi. Možem tam ísť.");
        }
        else
        {
            this.addDialogue("My", "So I have gun with golden bullets. I can go there.");
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Joystick1Button11))
        {
            RaycastHit hit;
            if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize) && hit.collider.gameObject.tag == "DialogueFireplace")
            {

                // The branches are tested in order, so while find_castle_fireplace is incomplete
                // and the cups are done, the first visit wins over the gun check.
                if (!ActivityCollection.checkIsTaskComleted("find_castle_fireplace") && ActivityCollection.checkIsTaskComleted("find_3_golden_cups"))
                {
                    this.dialogueItem.Clear();
                    this.loadDialogueItems();

                    dialoguePanel.SetActive(true);

                    StopAllCoroutines();
                    this.dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());

                }
                else if (ActivityCollection.checkIsTaskComleted("buy_gun_with_bullets") && InventoryCollection.activeItem == "gun_with_bullets")
                {
                    // Reached when the gun is both bought and the active item. If
                    // find_castle_fireplace is still incomplete at the end of the line,
                    // getDialogue marks it instead of opening the secret-place canvas.
                    this.dialogueItem.Clear();
                    this.loadDialogueItemsIHaveGun();

                    dialoguePanel.SetActive(true);
                    StopAllCoroutines();
                    this.dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());

                }
                else if (!ActivityCollection.checkIsTaskComleted("kill_all_ghost") && ActivityCollection.checkIsTaskComleted("buy_gun_with_bullets"))
                {
                    // Reached when the gun is bought but not the active item. The canvases are
                    // swapped with no dialogue, and the cursor is unlocked and shown for use on
                    // the canvas.
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                    canvasGame.SetActive(false);
                    canvasGoToSecretPlace.SetActive(true);
                }
            }


        }
        


    }

    /// <summary>
    /// Gets the dialogue.
    /// </summary>
    /// <returns>The dialogue.</returns>
    IEnumerator getDialogue()
    {
        // With an empty list the loop is skipped, and only the ending checks run.
        while (this.dialogueItem.Count > this.dialoguePositionIndex)
        {

            audioVoiceSource.Stop();
            sizeSecond = getSizeSecond();
            this.showDialogue.text = this.dialogueItem[this.dialoguePositionIndex].namePerson + ": " + this.dialogueItem[this.dialoguePositionIndex].textDialogue;
            

            // When voice is empty, no clip plays for either voice type.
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
            yield return new WaitForSeconds(sizeSecond);
        }
        // Reached only after all lines have played. A run stopped by StopAllCoroutines skips the
        // ending below.
        this.dialoguePanel.SetActive(false);
        this.dialoguePositionIndex = 0;
        
        // The ending depends on task state, not on which lines played. With both tasks complete it
        // opens the secret-place canvas; otherwise it marks the fireplace found.
        if (ActivityCollection.checkIsTaskComleted("find_castle_fireplace") && ActivityCollection.checkIsTaskComleted("buy_gun_with_bullets"))
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            canvasGame.SetActive(false);
            canvasGoToSecretPlace.SetActive(true);

            // The gun is flagged for removal only if it is still the active item when the last
            // line ends.
            if (InventoryCollection.activeItem == "gun_with_bullets")
            {
                InventoryCollection.isDeleteItemIndex = true;
                InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;
               
            }
        }
        else if (!ActivityCollection.checkIsTaskComleted("find_castle_fireplace"))
        {
            // Example: on a first visit with the cups done and no gun bought, the ending lands
            // here. A later press holding the bought gun then takes the gun branch.
            ActivityCollection.setTaskCompleted("find_castle_fireplace", true);
        }

    }

    /// <summary>
    /// Gets the size second.
    /// </summary>
    /// <returns>The size second.</returns>
    private float getSizeSecond()
    {

        // The duration is the text length over speedDialogue, rounded. Example: 40 characters at
        // 10 give 4 seconds. Any result of 1 or less becomes 2.
        float second = Mathf.Round(this.dialogueItem[this.dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);
        if (second <= 1)
        {
            second = 2f;
        }

        return second;
    }
   
}
