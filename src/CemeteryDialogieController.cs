/*
 * Plays the opening monologue on waking in the cemetery as timed subtitles with optional Slovak or
 * English voice clips, then hands control to the SkipIntro component on the same object. Start
 * fills the line list by language and starts getDialogue. Each pass shows a line, plays its clip
 * and waits for a length-based time. Pressing Escape stops the voice and this component's
 * coroutines, so the hand-off at the end of getDialogue is not reached from here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class CemeteryDialogieController : MonoBehaviour
{
    protected List <DialogueItem> dialogueItem;
    protected int dialoguePositionIndex = 0;
    
    public Text showDialogue;
    public GameObject dialoguePanel;

    public AudioClip[] voice;
    private AudioSource audioVoiceSource;
    public AudioClip[] voiceEn;
    
    /// <summary>
    /// Held in a static field, so the most recent wait time is shared by every instance of this
    /// class.
    /// </summary>
    private static float sizeSecond = 0;
    
    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    private void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        dialogueItem.Clear();
        loadDialogueItems();
        StartCoroutine(getDialogue());
    }

    void Update()
    {
        // StopAllCoroutines ends getDialogue partway through, so the panel stays in its current
        // state and start_game is not called by this component.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            audioVoiceSource.Stop();
            StopAllCoroutines();
        }
    }

    private void loadDialogueItems()
    {
        // A language value of 1 selects Slovak; any other value gives the English lines.
        if (InventoryCollection.language == 1)
        {
            // Unlike the book intro there is no empty lead-in entry, so the first real line
            // appears at once.
            addDialogue("", "Aktuálne sa preberám na citoríne. No absolútne neviem kde som.");
            addDialogue("", "Vedľa mňa kaluž krvi.");
            addDialogue("", "Vyzerá hrôzostrašne. Až tak som sa uderil?");
            addDialogue("", "Spomínam si len matne.");
            addDialogue("", "Ako náhle som zapálil sviečky na hrob Andrei a začala ma nahánať.");
            addDialogue("", "Asi som si uderil hlavu. No nie asi ale určite.");
            addDialogue("", "Mal by som vyhľadať nejakého doktora.");
            addDialogue("", "Nevyzerá to moc dobre.");
            addDialogue("", "No nemám pri sebe ani doklady ani penaženku.");
            addDialogue("", "Musel som ich niekde nechať alebo stratiť.");
            addDialogue("", "Ale to si už vážne nepamätám.");
            addDialogue("", "Musím sa dostať z tohto cintorína.");
            addDialogue("", "Ale vyzerá to tak že je zamknutý.");
            addDialogue("", "Musím sa odtiaľto čo najskôr dostať do mesta.");
            addDialogue("", "A vyhľadať nemocnicu. Nech ma ošetria.");
            addDialogue("", "No nebudem strácať čas navyše. Spustím sa do toho.");
        }
        else
        {
            addDialogue("", "I'm currently wake up on the cemetery. Absolutely I do not know where I am.");
            addDialogue("", "Beside to me a splash of blood.");
            addDialogue("", "Looks terrible. That's how I hit it?");
            addDialogue("", "I remember only a little.");
            addDialogue("", "As suddenly I lit the candles an the Adrea tomb and he stared chase me.");
            addDialogue("", "I hit my head.");
            addDialogue("", "I should look for some doctor.");
            addDialogue("", "It does not look very good.");
            addDialogue("", "Well, I do not have any papers and any wallet.");
            addDialogue("", "I had to leave or lose somewhere.");
            addDialogue("", "But I do not remembrer it.");
            addDialogue("", "I have to get out of this cemetery.");
            addDialogue("", "But it look it's locked.");
            addDialogue("", "I have to get out of there as soon as possible.");
            addDialogue("", "And find a hospital. Let me healted.");
            addDialogue("", "But I will not waste extra time. I'll go into it.");
        }
    }
    
    /// <summary>
    /// The index advances before each wait, so the loop ends after the last of the sixteen lines
    /// has been shown for its full time.
    /// </summary>
    IEnumerator getDialogue()
    {
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            sizeSecond = getSizeSecond();
            // The panel is shown on every pass, including the first line.
            dialoguePanel.SetActive(true);
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson+" "+dialogueItem[dialoguePositionIndex].textDialogue;
            
            // Clips share the line index, so a non-empty voice array needs a clip for every line;
            // English clips are tried only when the Slovak array is non-empty too.
            if (voice.Length != 0){
                if (InventoryCollection.language == 1){
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10f);
                }else if(voiceEn.Length != 0){
                    audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10f);
                }
            }
                
            dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }

        dialoguePanel.SetActive(false);
        dialoguePositionIndex = 0;
       // Requires a SkipIntro component on the same GameObject; the call runs only after every
       // line has finished.
       GetComponent<SkipIntro>().start_game();
    }
    
    /// <summary>
    /// Dividing the text length by InventoryCollection.speedDialogue and rounding gives the wait,
    /// so a 40-character line at a speed of 10 waits 4 seconds.
    /// </summary>
    private float getSizeSecond()
    {
        float sizeTextDialogue = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length/InventoryCollection.speedDialogue);

        // Results of 1 or less are raised to 2 seconds, so short lines still stay readable.
        if (sizeTextDialogue <= 1)
        {
            sizeTextDialogue = 2;
        }
        
        return sizeTextDialogue;
    }
}
