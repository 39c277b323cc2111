/*
 * Drives the tire shop seller. Pressing E or keypad Enter while a ray from the screen centre hits
 * a collider tagged "DialogueTireshop" plays a dialogue, then switches from the game canvas to the
 * racing canvas with a free, visible cursor. Until the "find_tire_shop" task is completed, the
 * long job-offer script plays and its end completes that task. After that, a two-line prompt plays
 * instead, but only while the racing canvas is hidden. The typeVoice field tells the shared
 * coroutine which pair of clip arrays matches the loaded script.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TireshopCharacterController : MonoBehaviour
{
    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    /// <summary>
    /// Clips for the job-offer script, taken by line position, so the order must match the script
    /// lines.
    /// </summary>
    public AudioClip[] voice;
    public AudioClip[] voiceEn;

    /// <summary>
    /// Clips for the two-line racing prompt, also taken by line position.
    /// </summary>
    public AudioClip[] voice2;
    public AudioClip[] voiceEn2;

    private AudioSource audioVoiceSource;

    public Text cursorTextHit;

    /// <summary>
    /// Static, so every instance shares it; it only holds the wait for the line just shown.
    /// </summary>
    private static float sizeSecond;

    /// <summary>
    /// These two canvases are swapped at the end of every finished conversation.
    /// </summary>
    public GameObject canvasRacing;
    public GameObject canvasGame;

    public Camera myCamera;
 

    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;

        dialoguePanel.SetActive(false);

        dialogueItem = new List<DialogueItem>();
        // Update clears and reloads before each talk, so this fill is only the initial content.
        loadDialogueItems();
    }

    /// <summary>
    /// 1 means the job-offer script and clips, 2 the racing prompt. Each loader sets it, so audio
    /// follows the last loaded script.
    /// </summary>
    int typeVoice = 1;

    private void loadDialogueItems()
    {
        typeVoice = 1;

        if (InventoryCollection.language == 1)
        {
            addDialogue("Ja", "Dobrý deň, dajú sa tu zarobiť nejaké peniaze?");
            addDialogue("Predavač", "Toto je obchod s pneumatikami ak ste si nevšimli.");
            addDialogue("Predavač", "Jedine by ste vedel predávať pneumatiky. O čom pochybujem.");
            addDialogue("Ja", "Viem dobre závodiť. Nejaká taká práca by sa tu nenašla?");
            addDialogue("Predavač", "No dobre že hovoríte. Áno takú tu mám. Ale chce to fakt silné vodičské schopnosti.");
            addDialogue("Ja", "Áno, také mám.");
            addDialogue("Predavač", "Takže dobre. Teda ja Vám vysvetlím v čom je problém a čo potrebujem.");
            addDialogue("Ja", "Počúvam.");
            addDialogue("Predavač", "Potrebujem predviesť určité pneumatiky ktoré sú dobré a ani nie sú drahé. Len proste ludia to nekupujú lebo si myslia že sú lacné.");
            addDialogue("Predavač", "A ja od Vás potrebujem aby ste im dokázal opak.");
            addDialogue("Ja", "Idem do toho.");
            addDialogue("Predavač", "Ok.");
        }
        else
        {
            addDialogue("My", "Good day, can some money be made here?");
            addDialogue("Salesman", "This is a tire shop if you did not noticed.");
            addDialogue("Salesman", "You would only know how to sell tires. What I doubt.");
            addDialogue("My", "I can driving so great. Any such work would not be found here?");
            addDialogue("Salesman", "Well good for you say that. I have that. But he really wants good driving skills.");
            addDialogue("My", "Yes, I also have.");
            addDialogue("Salesman", "So good. So I'll explain what the problem is and what I need.");
            addDialogue("My", "I'm listening.");
            addDialogue("Salesman", "I need show some tires that are good or not expensive. Just people do not buy because they think are cheap.");
            addDialogue("Salesman", "And I need you to prove opposite.");
            addDialogue("My", "I am in.");
            addDialogue("Salesman", "Ok.");
        }
    }

    private void loadDialogueItemsGoRacing()
    {
        typeVoice = 2;

        if (InventoryCollection.language == 1)
        {
            addDialogue("Predavač", "Chceš pretekať?");
            addDialogue("Ja", "Jasne.");
        }
        else
        {
            addDialogue("Salesman", "You go racing?");
            addDialogue("My", "Sure.");
        }
    }

    IEnumerator getDialogue()
    {
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            audioVoiceSource.Stop();

            // Computed before the index advances, so the wait matches the displayed line.
            sizeSecond = getSizeSecond();

            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": " + dialogueItem[dialoguePositionIndex].textDialogue;

            // Each type checks its own language-1 array first, so an empty one silences that
            // script in both languages.
            if (typeVoice == 1)
            {

                if (voice.Length != 0)
                {

                    if (InventoryCollection.language == 1)
                    {
                        audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10f);
                    }
                    else if (voiceEn.Length != 0)
                    {

                        audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10f);
                    }
                }

            }
            else if (typeVoice == 2)
            {
                if (voice2.Length != 0)
                {

                    if (InventoryCollection.language == 1)
                    {
                        audioVoiceSource.PlayOneShot(voice2[dialoguePositionIndex], 10f);
                    }
                    else if (voiceEn2.Length != 0)
                    {

                        audioVoiceSource.PlayOneShot(voiceEn2[dialoguePositionIndex], 10f);
                    }
                }
            }

            dialoguePositionIndex++;

            yield return new WaitForSeconds(sizeSecond);
        }
        // Reached after either script, so the racing prompt also ends by opening the racing
        // canvas.
        dialoguePanel.SetActive(false);
        // The check makes completion happen once, on the first full playthrough. A new E press
        // stops this coroutine before it gets here.
        if(!ActivityCollection.checkIsTaskComleted("find_tire_shop"))
        {
            ActivityCollection.setTaskCompleted("find_tire_shop", true);

        }
        
        dialoguePositionIndex = 0;

        // Hands control to the racing UI: the game canvas hides, and the cursor is unlocked and
        // shown for it.
        canvasGame.SetActive(false);
        canvasRacing.SetActive(true);

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    private float getSizeSecond()
    {
        // Text length over the dialogue speed, rounded. One second or less becomes 2, so "Ok."
        // still shows for 2 seconds.
        float second = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);

        if (second <= 1)
        {
            second = 2;
        }

        return second;
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            RaycastHit hit;

            if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize))
            {
                if (hit.collider.gameObject.tag == "DialogueTireshop")
                {

                    // Before the task is done, every press restarts the job offer. After it, the
                    // racing prompt is offered instead.
                    if (!ActivityCollection.checkIsTaskComleted("find_tire_shop"))
                    {
                        dialogueItem.Clear();
                        loadDialogueItems();
                        dialoguePanel.SetActive(true);

                        StopAllCoroutines();
                        dialoguePositionIndex = 0;
                        StartCoroutine(getDialogue());
                    }
                    else
                    {

                        // While the racing canvas is open, presses do nothing, so the prompt
                        // cannot restart on top of it.
                        if(!canvasRacing.activeSelf)
                        {

                            dialogueItem.Clear();
                            loadDialogueItemsGoRacing();
                            dialoguePanel.SetActive(true);

                            // Stops a talk in progress so the shared index is driven by one
                            // coroutine and restarts at the first line.
                            StopAllCoroutines();
                            dialoguePositionIndex = 0;
                            StartCoroutine(getDialogue());
                        }

                    }
                }
            }
        }

    }
}
