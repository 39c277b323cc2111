/*
 * Runs the talk with the key maker. Pressing E or keypad Enter while a ray from the screen centre
 * hits a collider tagged "DialogueKeyman" picks one of three scripts and shows it line by line in
 * a panel, with voice clips. At the end it may swap the broken key for a new one. The script
 * depends on whether the active item is "broken_key" and whether cash is at least 2. The line
 * list, position index and voice type are shared state, rebuilt on each talk, and the interaction
 * ends once the "find_key_service" task is completed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class KeyserviceDialogueController : MonoBehaviour
{
    
    /// <summary>
    /// Lines of the current script; cleared and refilled before each conversation.
    /// </summary>
    protected List<DialogueItem> dialogueItem;
    /// <summary>
    /// Index of the next line to show; it also picks the matching voice clip.
    /// </summary>
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    /// <summary>
    /// Clips are taken by line position, so each array needs at least as many clips as its script
    /// has lines, in the same order.
    /// </summary>
    public AudioClip[] voice;
    public AudioClip[] voiceEn;

    public AudioClip[] voice2;
    public AudioClip[] voiceEn2;

    private AudioSource audioVoiceSource;

    /// <summary>
    /// Static, so every instance shares it; it only holds the wait for the line just shown.
    /// </summary>
    private static float sizeSecond;

    public GameObject newKey;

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
        // Fills a default script, but Update clears and reloads the list before each talk, so this
        // content is replaced.
        loadDialogueItems();  
    }

    /// <summary>
    /// Selects the clip arrays getDialogue uses: 1 for the greeting, 2 for the repair script, 3 for
    /// the no-money script, which has no clip branch and plays silently.
    /// </summary>
    int typeVoice = 1;

    private void loadDialogueItemsFirst()
    {
        typeVoice = 1;

        if (InventoryCollection.language == 1)
        {
            addDialogue("Klúčiar", "Dobrý deň, ako Vám pomôžem?");
            addDialogue("Ja", "Čo potrebujem nato aby ste mi vyrobili klúč?");
            addDialogue("Klúčiar", "No, hlavne jeho originál.");

        }
        else
        {
            addDialogue("Keyman", "Good day, how can I help you?");
            addDialogue("My", "What do I need to make new key?");
            addDialogue("Keyman", "Well, primarily his original.");
        }
    }

    private void loadDialogueItems()
    {

        typeVoice = 2;

        if (InventoryCollection.language == 1)
        {

            addDialogue("Ja", "Vedeli by ste mi opraviť zlomený klúč?");
            addDialogue("Klúčiar", "No opraviť nie. Ale možem skúsiť spraviť jeho kópiu.");
            addDialogue("Klúčiar", "Ale je to viac menej bez záruky či bude fungovať.");
            addDialogue("Ja", "Nevadí skúsim to.");
            addDialogue("Klúčiar", "Budú to 2 mince.");
            addDialogue("Ja", "Nech sa páči.");
            addDialogue("Klúčiar", "Je hotový môžete si ho zobrať zo stola.");
        }
        else
        {
            addDialogue("My", "Could you repair a broken key?");
            addDialogue("Keyman", "Well prepair no. But I can try to make a copy of it.");
            addDialogue("Keyman", "But is more or less unwarranted or will work.");
            addDialogue("My", "Never mind. I'll try it.");
            addDialogue("Keyman", "It will be 2 coin.");
            addDialogue("My", "Here you go.");
            addDialogue("Keyman", "It's done, you can take from the desk.");
        }
    }

    private void loadDialogueItemsNoMoney()
    {
        typeVoice = 3;

        if (InventoryCollection.language == 1)
        {

            addDialogue("Ja", "Vedeli by ste mi opraviť zlomený klúč?");
            addDialogue("Klúčiar", "No opraviť nie. Ale možem skúsiť spraviť jeho kópiu.");
            addDialogue("Klúčiar", "Ale je to viac menej bez záruky či bude fungovať.");
            addDialogue("Ja", "Nevadí skúsim to.");
            addDialogue("Klúčiar", "Bude to stáť ale 2 mince. Máte toľko?");
            addDialogue("Ja", "Nie, prídem keď zoženiem.");
        }
        else
        {
            addDialogue("My", "Could you repair a broken key?");
            addDialogue("Keyman", "Well prepair no. But I can try to make a copy of it.");
            addDialogue("Keyman", "But is more or less unwarranted or will work.");
            addDialogue("My", "Never mind. I'll try it.");
            addDialogue("Keyman", "It will cost 2 coin. Do you have so much?");
            addDialogue("My", "No, I'm coming when I get more money.");
        }
    }

    IEnumerator getDialogue()
    {
        // Shows one line per pass, waits its computed time, and stops once the index passes the
        // last line.
        while (dialogueItem.Count > dialoguePositionIndex)
        {
            // Cuts off any clip still playing from the previous line.
            audioVoiceSource.Stop();

            sizeSecond = getSizeSecond();

            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": " + dialogueItem[dialoguePositionIndex].textDialogue;

            // An empty voice array turns off audio for both voice types, including type 2.
            if (voice.Length != 0)
            {

                if (typeVoice == 1)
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
                else if (typeVoice == 2)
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
        // After the last line the panel closes and the index resets for the next talk.
        dialoguePanel.SetActive(false);

        dialoguePositionIndex = 0;

        // This is tested only after the whole script has played, so a new E press, which stops
        // this coroutine, skips the exchange. The no-money script is chosen when cash is below 2,
        // so at its end this test fails unless cash changed meanwhile.
        if (InventoryCollection.activeItem == "broken_key" && InventoryCollection.cash >= 2)
        {

            // Asks the inventory to remove the slot at the active index by setting these two
            // static fields instead of removing it here.
            InventoryCollection.isDeleteItemIndex = true;
            InventoryCollection.deleteItemIndex = InventoryCollection.activeItemIndex;

            newKey.SetActive(true);
            newKey.GetComponent<InvetoryItem>().isShow = true;
            InventoryCollection.cash -= 2;

            InventoryCollection.getItemByVar = "house_key";

            // Once this task is completed, Update no longer starts any talk with the key maker.
            ActivityCollection.setTaskCompleted("find_key_service", false);
        }
    }

    private float getSizeSecond()
    {
        // Display time is the text length divided by the dialogue speed setting, rounded to whole
        // seconds.
        float second = Mathf.Round(dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue);

        // A result of 1 or less becomes 2, so a line whose value rounds to 1 still stays up 2
        // seconds.
        if(second <= 1)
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

            if (!ActivityCollection.checkIsTaskComleted("find_key_service"))
            {

                // Casts from the centre of the camera view out to InventoryCollection.hitSize
                // units.
                if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize))
                {
                    if (hit.collider.gameObject.tag == "DialogueKeyman")
                    {

                        // Holding the broken key leads to the repair talk, picked by cash. Any
                        // other active item gets the greeting.
                        if (InventoryCollection.activeItem == "broken_key")
                        {

                            dialogueItem.Clear();
                            if (InventoryCollection.cash >= 2)
                            {
                                loadDialogueItems();
                            }
                            else
                            {
                                loadDialogueItemsNoMoney();
                            }
                            dialoguePanel.SetActive(true);

                            // Stops a talk already running so two coroutines never advance the
                            // shared index. Pressing E mid-talk restarts from the first line.
                            StopAllCoroutines();
                            dialoguePositionIndex = 0;
                            StartCoroutine(getDialogue());

                        }
                        else
                        {

                            dialogueItem.Clear();
                            loadDialogueItemsFirst();
                            dialoguePanel.SetActive(true);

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
