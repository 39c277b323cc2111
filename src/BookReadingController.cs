/*
 * Plays the story intro as timed subtitles with optional voice clips, then moves on to the
 * Cemetery scene. Start builds the Slovak or English line list from InventoryCollection.language
 * and starts the getDialogue coroutine. That coroutine shows one line at a time, plays the
 * matching clip and waits for a time derived from the line's length. Once the list runs out it
 * hides the panel and begins loading the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class BookReadingController : MonoBehaviour
{
    /// <summary>
    /// Built fresh in Start, so the coroutine must not run before loadDialogueItems has filled it.
    /// </summary>
    protected List <DialogueItem> dialogueItem;
    protected int dialoguePositionIndex = 0;
    
    public Text showDialogue;
    public GameObject dialoguePanel;

    /// <summary>
    /// Clips are picked by the same index as the dialogue lines, so a non-empty array needs at
    /// least one clip for every line (twenty here).
    /// </summary>
    public AudioClip[] voice;
    private AudioSource audioVoiceSource;
    public AudioClip[] voiceEn;
    
    private static float sizeSecond = 0;
    
    /// <summary>
    /// Each entry keeps a speaker name and a line; every name passed here is empty.
    /// </summary>
    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    private void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The source volume comes from the shared InventoryCollection setting, and every
        // PlayOneShot below scales it further.
        audioVoiceSource.volume = InventoryCollection.setVolume;
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        dialogueItem.Clear();
        loadDialogueItems();
        StartCoroutine(getDialogue());
    }
    
    private void loadDialogueItems()
    {
        // A language value of 1 selects Slovak; any other value falls through to English.
        if (InventoryCollection.language == 1)
        {
            // The empty first entry is a lead-in: its text is never shown, but it still takes the
            // two-second minimum wait and plays clip 0.
            addDialogue("", "");
            addDialogue("", "Začalo sa to keď som ako malý chlapec som našiel denník.");
            addDialogue("", "Dočítal som sa o tajnom príbehu Filipa ktorého celý život prenasledoval duch Andrei.");
            addDialogue("", "Celý príbeh začal pohrebom jeho rodičov.");
            addDialogue("", "Prestahoval sa do hradu kde bývala jeho nová rodina.");
            addDialogue("", "No už na začiatku ešte pred vstúpením do hradu zbadal v tajnej veži dievčinu.");
            addDialogue("", "Po pátraní po tej veži sa dozvedel že tam kedysi dávno žila dievčina menom Andrea.");
            addDialogue("", "Táto veža bola neprístupná pre všetkých.");
            addDialogue("", "Sám sa raz rozhodol na vlastnú päsť navštívit jej vežu.");
            addDialogue("", "No bola to jeho osudová chyba.");
            addDialogue("", "Ako náhle sa dostal do jej veže začala ho celý život prenasledovať.");
            addDialogue("", "Vedela mu veľmi znepríjemniť život. A celé to podľa denníka nedopadlo dobre.");
            addDialogue("", "Po niekoľkých rokoch som sa rozhodol znovu si tento denník prečítať.");
            addDialogue("", "A vydať sa na cestu pátrania či je tento príbeh pravdiný.");
            addDialogue("", "No podľa posledných skúseností sa jednalo o naozaj pravdivý príbeh.");
            addDialogue("", "Našiel som ten hrad v blízkom okolí.");
            addDialogue("", "Navštívil som jej vežu. Prečítal si list v ktorom bolo opísané ako vyvolám jej ducha.");
            addDialogue("", "Nedalo mi to a pokračoval som daľej. Až som nakoniec našiel hrob Andrei a na jej hrobe zapálil sviečky v tvare kríža.");
            addDialogue("", "Po zbadaní tohto ducha som začal utekať.");
            addDialogue("", "No neštastou náhodou som zakopol ďaľší hrob a narazil si hlavu.");
        }
        else
        {
            addDialogue("", "");
            addDialogue("", "It started when I was a little boy found a diary.");
            addDialogue("", "I was reading of secret story of Philip, whose entire life was persecuted by the ghost of Andrea.");
            addDialogue("", "The whole story began when with the funeral of his parents.");
            addDialogue("", "He migrated himself into the castle where his new family live.");
            addDialogue("", "But at the beginning before entering the castle, he had seen the girl in the secret tower.");
            addDialogue("", "After seraching for the tower be found that there a girl named Andrea live long time ago.");
            addDialogue("", "This tower was inaccessible to everyone.");
            addDialogue("", "He once decided to visit his tower on his own.");
            addDialogue("", "But it was his fatal mistake.");
            addDialogue("", "As he suddenly got into her tower, he began to persecute him all his life.");
            addDialogue("", "She has made her life very uncomfortable. And the whole story of diary did not well.");
            addDialogue("", "After a few years I decided to read this diary again.");
            addDialogue("", "And take a tour of the search or this story is true.");
            addDialogue("", "Well, according to recent experience, it was a really true story.");
            addDialogue("", "I found this castle on the nearby surroundings.");
            addDialogue("", "I visited her tower. He read a letter in witch it was described as call her ghost.");
            addDialogue("", "I  did not give it, and Iwent on. When I finally found Andrea tomb and on the tomb I lit the candles in the shape of a cross.");
            addDialogue("", "After looking at her ghost, I started to run away.");
            addDialogue("", "Well, by accident, I'm tripped on the other tomb and I hit the head.");
        }
    }
    
    
    /// <summary>
    /// The loop runs once per entry, and the index is advanced before the wait, so each pass
    /// handles exactly one line.
    /// </summary>
    IEnumerator getDialogue()
    {
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            sizeSecond = getSizeSecond();
            // Index 0 is skipped here, so the panel stays hidden during the empty lead-in line and
            // appears from the second line on.
            if (dialoguePositionIndex !=  0)
            {
                dialoguePanel.SetActive(true);
                // The speaker name and a space come before the text, so with empty names each line
                // starts with a space.
                showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson+" "+dialogueItem[dialoguePositionIndex].textDialogue;
            }
            
            // English clips are tried only when the Slovak array is also non-empty; with an empty
            // voice array no clip plays in either language.
            if (voice.Length != 0){
                if (InventoryCollection.language == 1){
                    // A volume scale of 10 multiplies the source volume set in Start.
                    audioVoiceSource.PlayOneShot(voice[dialoguePositionIndex], 10f);
                }else if(voiceEn.Length != 0){
                    audioVoiceSource.PlayOneShot(voiceEn[dialoguePositionIndex], 10f);
                }
            }
                
            dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }

        // Resetting the index leaves the component ready to run the sequence again before the
        // Cemetery scene replaces it.
        dialoguePanel.SetActive(false);
        dialoguePositionIndex = 0;
       SceneManager.LoadSceneAsync("Cemetery");
    }
    
    /// <summary>
    /// The wait is the text length divided by InventoryCollection.speedDialogue and rounded; a
    /// 40-character line at a speed of 10 waits 4 seconds.
    /// </summary>
    private float getSizeSecond()
    {
        float sizeTextDialogue = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length/InventoryCollection.speedDialogue);

        // Any result of 1 or less, including the 0 produced by the empty first line, becomes 2, so
        // no line is shown for under two seconds.
        if (sizeTextDialogue <= 1)
        {
            sizeTextDialogue = 2;
        }
        
        return sizeTextDialogue;
    }
}
