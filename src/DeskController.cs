/*
 * Plays a scripted monologue when the player, holding the diary, presses E or clicks on the desk,
 * and then completes the diary task. Update casts a ray from the centre of myCamera, rebuilds the
 * line list through loadDialogueItems in the current language and restarts the getDialogue
 * coroutine. The coroutine switches to the desk camera and shows each line with its matching voice
 * clip, waiting for the time getSizeSecond derives from that line's length. It then restores the
 * first-person view and marks find_diary completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DeskController : MonoBehaviour
{
    //DIALOG
    protected List<DialogueItem> dialogueItem;
    /// <summary>
    /// Index of the next line getDialogue will show; it is reset to 0 before each start and after
    /// the last line.
    /// </summary>
    protected int dialoguePositionIndex;
    public Text showDialogue;
    public GameObject dialoguePanel;

    //VOICE
    public AudioClip[] voice;
    /// <summary>
    /// Clips are picked by the same index as the text lines, with voice used for language 1 and
    /// voiceEn for any other language.
    /// </summary>
    public AudioClip[] voiceEn;
    private AudioSource audioVoiceSource;
    /// <summary>
    /// Static, so every DeskController shares this one value; it holds the wait for the line being
    /// shown.
    /// </summary>
    private static float sizeSecond;

    //CAMERA
    public Camera firstPerson;
    public Camera deskPerson;
    public GameObject canvasGame;

    public Camera myCamera;

    //CHARACTER
    public GameObject sitCharacter;
    public GameObject diaryOnTheDesk;

    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The volume is read once here, so a later change to InventoryCollection.setVolume does
        // not reach this source.
        audioVoiceSource.volume = InventoryCollection.setVolume;
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();       
        // The list built here is rebuilt on every interaction in Update, so it only needs to exist
        // before the first click.
        loadDialogueItems();

    }

    /// <summary>
    /// Slovak lines are used when language is 1 and English for any other value; both sets have
    /// eleven lines in the same order, and line i is paired with clip i. The speaker name is empty,
    /// so the shown text begins with a space.
    /// </summary>
    void loadDialogueItems()
    {   

        if( InventoryCollection.language == 1 ){

            addDialogue("", "Hľadám .. hľadám .. no nevidím nič zvláštne..");
            addDialogue("", "Áno je tu nejaky papier ktorý vyzerá že nepatrí do denníku niekto ho sem musel vložiť.");
            addDialogue("", "Vyzerá to že niekto lúštil šifru z denníku a obsah preloženej správy zapísal na zvlášť stranu.");
            addDialogue("", "Takže píše sa tu..");
            addDialogue("", "Že Andrea má na hrade tajnú skrýšu cez ktorú sa onedlho pokúsi ovládnuť celé mesto.");
            addDialogue("", "Jediná možnosť ako ju zastaviť je nájst na hrade jej tajnú skýšu.");
            addDialogue("", "Ktorá bude plná duchov Andrei, jediné čo ich vie je zastaviť je zlatý náboj výstrelený z pištole.");
            addDialogue("", "Hmm.. kde získam zlaté náboje do pištole?");
            addDialogue("", "V meste je jeden obchod so zbranami.. skúsim sa tam opýtať.");
            addDialogue("", "To som fakt zvedavý čo mi povie nato že potrebujem zlaté náboje do pištole.");
            addDialogue("", "A lacné to tiež asi nebude.");

        }else{

            addDialogue("", "I'm looking.. I'm looking.. but I do not know anything strange..");
            addDialogue("", "And there's some paper that looks like it does not belong to the paper someone had to put it here.");
            addDialogue("", "It looks like somebody was licking the cipher from the diary and wrote the conttents of the translated message on a separate page.");
            addDialogue("", "So i'is written here..");
            addDialogue("", "That Andrea has a secret hiding place in the castle, throught which he will soon try to conquer the whole city.");
            addDialogue("", "The only way to stop her is to find her secret hide in the castle.");
            addDialogue("", "Who will be full of Andrea's ghosts, all he knows is stopping them is a gold bullet shot out of the gun.");
            addDialogue("", "Hmm.. where do I get gold bullets in the gun?");
            addDialogue("", "There is one gun shop in the city.. try to ask there.");
            addDialogue("", "I'm really curious what he tells me, because I need gold bullets in the gun.");
            addDialogue("", "And it's not cheaping too.");

        }
    }

    // COROUTINE AND DIALOG 
    IEnumerator getDialogue()
    {

        // Switches to the desk camera and hides the game canvas while the sitting character and
        // the diary prop are shown; the end of the coroutine reverses each of these.
        firstPerson.enabled = false;
        deskPerson.enabled = true;
        canvasGame.SetActive(false);
        sitCharacter.SetActive(true);
        diaryOnTheDesk.SetActive(true);

        while(dialogueItem.Count > dialoguePositionIndex)
        {

            //STOP VOICE BEFORE RECORD!
            audioVoiceSource.Stop();

            // The wait is computed from the current line before the index moves on.
            sizeSecond = getSizeSecond();
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson+" "+dialogueItem[dialoguePositionIndex].textDialogue;

            // No clip plays when voice is empty, even in English; English also needs voiceEn to be
            // non-empty.
            if(voice.Length != 0)
            {
                if(InventoryCollection.language == 1)
                {
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex],10.0f);
                }else{
                    if(voiceEn.Length != 0)
                    {
                         audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex],10.0f);
                    }        
                }               
            }

            // Advancing before the yield means the loop test after the wait sees the next line;
            // with eleven lines the loop yields eleven times.
            dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }

        dialoguePanel.SetActive(false);
        // Reset so the next run starts at the first line.
        dialoguePositionIndex = 0;

        firstPerson.enabled = true;
        deskPerson.enabled = false;
        canvasGame.SetActive(true);
        sitCharacter.SetActive(false);
        diaryOnTheDesk.SetActive(false);

        //CHECK TASK IF WE DONE ALL

        if(InventoryCollection.activeItem == "diary")
        {
            // This runs only when the diary is still the active item. It flags the active
            // inventory slot for deletion and completes find_diary, which also stops Update from
            // starting this scene again.
            InventoryCollection.isDeleteItemIndex = true;
            InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;

            ActivityCollection.setTaskCompleted("find_diary",true);
        }

    }

    private float getSizeSecond()
    {
        // Seconds to show a line: the text length divided by InventoryCollection.speedDialogue,
        // then rounded.
        float roundSecond = Mathf.Round((dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue));

        // A rounded result of 0 or 1 becomes 2, so no line is shown for under 2 seconds; a result
        // of 3 stays 3.
        if(roundSecond <= 1)
        {
            roundSecond = 2;
        }

        return roundSecond;
    }

    void Update() {
        
        if(Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){

            RaycastHit hit;
            // Casts from the viewport centre, up to InventoryCollection.hitSize, and only while
            // find_diary is not yet completed.
            if(!ActivityCollection.checkIsTaskComleted("find_diary") && Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize)){
                if(hit.collider.gameObject.tag == "deskHouse" && InventoryCollection.activeItem == "diary"){
                    
                    // Clearing and reloading picks up a language change made since Start.
                    dialogueItem.Clear();
                    loadDialogueItems();       
                    
                    dialoguePanel.SetActive(true);
                    // Stopping any running coroutine and resetting the index restarts the scene
                    // from its first line instead of running two at once.
                    StopAllCoroutines();
                    dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());
                }
            }

        }

    }
}
