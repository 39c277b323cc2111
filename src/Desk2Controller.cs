/*
 * Plays the closing monologue when the player uses the diary_page item on an object tagged
 * deskHouse, then replaces the gameplay scene with the credits. getDialogue first switches to the
 * desk camera, hides the game canvas and shows the sitting character and the diary. It then prints
 * sixteen lines in order, each held for a length-based time from getSizeSecond and voiced if clips
 * exist. After the last line, if the active item is still diary_page, it flags the active
 * inventory slot for deletion and unlocks the cursor. Finally it unloads the scene named first and
 * loads Credits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Desk2Controller : MonoBehaviour
{

    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    public AudioClip[] voice;
    public AudioClip[] voiceEn;


    AudioSource audioVoiceSource; // to play voice
    /// <summary>
    /// Static, so all instances share one value. It is refreshed for every line before the wait.
    /// </summary>
    static float sizeSecond;

    public Camera firstPerson;
    public Camera deskPerson;
    public GameObject canvasGame;

    public Camera myCamera;
    public GameObject sitCharacter;
    public GameObject diaryOnTheDesk;




    void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add( new DialogueItem (newNamePerson, newTextDialogue) );
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The volume is read only at Start.
        audioVoiceSource.volume = InventoryCollection.setVolume;

        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        loadDialogueItems();

    }

    void loadDialogueItems()
    {
        // Both language branches add sixteen lines. Voice clips are picked by line index, so a
        // clip array must follow the same order and count.
        if (InventoryCollection.language == 1)
        {

            addDialogue("", "Takže dopracoval som sa k daľšej stránke denníku.");
            addDialogue("", "No, vôbec to neviem prečítať.");
            addDialogue("", "Vyzerá to že je to nejaká šifra.");
            addDialogue("", "Aktuálne to neviem rozlúštiť.");
            addDialogue("", "Budem musieť nájsť niekoho kto sa rozumie šifrám.");
            addDialogue("", "Zatiaľ to nechám tak.");
            addDialogue("", "Dúfam je aspoň nateraz pokoj.");
            addDialogue("", "A Andreine plány na ovládnutie mesta boli potačené.");

            addDialogue("", "By som ti zato zaslúžil nejakú odmenu.");
            addDialogue("", "Snáď už život pojde normálne ďalej..");
            addDialogue("", "Aspoň dúfam..");
            addDialogue("", "Už žiadny pomstychtivý duchovia.");
            addDialogue("", "Snaď už len normálny život.");


            addDialogue("", "No tú stránku by som mal dať určite niekomu rozlúšiť.");
            addDialogue("", "Aspoň pre istotu.");
            addDialogue("", "Snaď je to už konečne. KONIEC.");

        }
        else
        {
            addDialogue("", "So I worked on the next page of the diary.");
            addDialogue("", "Well, I can not read it at all.");
            addDialogue("", "It looks like it's cipher.");
            addDialogue("", "I can not decode it right now.");
            addDialogue("", "I'll have to find someone who understands the ciphers.");
            addDialogue("", "I'll leave it so that.");
            addDialogue("", "I hope they are at least peace now.");
            addDialogue("", "And Andrea's plans to conquer the city were intercepted.");
            addDialogue("", "I would have deserved some reward.");
            addDialogue("", "Perhaps life will normally go on.");
            addDialogue("", "Atleast I hope so..");
            addDialogue("", "No more vengeful ghosts.");
            addDialogue("", "Just be a normal life.");
            addDialogue("", "Well, I should definitely page of diary decode.");
            addDialogue("", "At least for sure.");
            addDialogue("", "Let is for now. THE END.");
        }
    }

    IEnumerator getDialogue()
    {
        // This setup happens once, before the first line. Nothing in the coroutine switches the
        // cameras back, because the scene is replaced at the end.
        firstPerson.enabled = false;
        deskPerson.enabled = true;
        canvasGame.SetActive(false);
        sitCharacter.SetActive(true);
        diaryOnTheDesk.SetActive(true);


        while (dialogueItem.Count > dialoguePositionIndex)
        {

            audioVoiceSource.Stop();

            sizeSecond = getSizeSecond();

           

            // Every name here is empty, so each printed line starts with a space.
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + " " + dialogueItem[dialoguePositionIndex].textDialogue;


            // When voice is non-empty it must cover all sixteen indices. English clips play only
            // when both arrays are non-empty.
            if (voice.Length > 0)
            {
                if (InventoryCollection.language == 1)
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10.0f);
                else
                {
                    if (voiceEn.Length > 0)
                        audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10.0f);
                }

            }

            dialoguePositionIndex += 1;


            yield return new WaitForSeconds(sizeSecond);

        }

        // The panel that Update opened is hidden before the scene change.
        dialoguePanel.SetActive(false);

        dialoguePositionIndex = 0;

        // The active item is checked again here at the end, not remembered from the trigger.
        // Deletion is only requested, by setting isDeleteItemIndex and pointing deleteItemIndex at
        // the active slot.
        if (InventoryCollection.activeItem == "diary_page")
        {
            InventoryCollection.isDeleteItemIndex = true;
            InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;

            // Unlocks and shows the mouse cursor before the scene change. This happens only inside
            // the diary_page branch.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        // Both calls are asynchronous and their operations are not awaited, so the coroutine ends
        // while first is still unloading and Credits is loading.
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("first");
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Credits");


    }

    float getSizeSecond()
    {
        float sizeSecondCalc;
        // Length divided by speedDialogue and rounded; for example, 30 characters at speed 10 give
        // 3 seconds. A result of 1 or less is raised to 2.
        sizeSecondCalc = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);
        if (sizeSecondCalc <= 1)
            sizeSecondCalc = 2;
       return sizeSecondCalc;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            RaycastHit hit;
            // Three conditions must all hold: a hit within hitSize, the deskHouse tag, and
            // diary_page as the active item. There is no task check, so a new click restarts the
            // sequence whenever they hold.
            if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0.0F)), out hit, InventoryCollection.hitSize)
                && hit.collider.gameObject.tag == "deskHouse" && InventoryCollection.activeItem == "diary_page")
            {

                dialogueItem.Clear();
                loadDialogueItems();
                dialoguePanel.SetActive(true);
                // Ends any run still in progress, so the new one starts from the first line with
                // its setup repeated.
                StopAllCoroutines();
                dialoguePositionIndex = 0;
                StartCoroutine(getDialogue());

            }



        }



    }
}
