/*
 * Runs the police conversation in which the player gets back a wallet and a broken key. Update
 * starts getDialogue only while find_police_station is not completed and the centre ray hits an
 * object tagged DialoguePoliceman. The coroutine shows seven lines, each with a timed delay and an
 * optional voice clip. After the last line it reveals the wallet and key objects, adds 20 cash,
 * passes both item identifiers to InventoryCollection and updates three tasks. The last update
 * marks the police station done, so the talk cannot start again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoliceDialogueController : MonoBehaviour
{

    protected List<DialogueItem> dialogueItem;
    protected int dialoguePositionIndex;

    public Text showDialogue;
    public GameObject dialoguePanel;

    public AudioClip[] voice;
    public AudioClip[] voiceEn;
    AudioSource audioVoiceSource; // to play voice
    /// <summary>
    /// Static, so all instances share one value. It is overwritten for each line before the wait.
    /// </summary>
    static float sizeSecond;

    /// <summary>
    /// Scene objects that are activated only after the conversation reaches its end.
    /// </summary>
    public GameObject wallet;
    public GameObject key;

    public Camera myCamera;


    void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue) );
    }

    void Start()
    {
        audioVoiceSource = GetComponent<AudioSource>();
        // The volume is taken once at Start.
        audioVoiceSource.volume = InventoryCollection.setVolume;

        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();
        loadDialogueItems();

    }

    void loadDialogueItems()
    {

        if (InventoryCollection.language == 1)
        {

            addDialogue("Policajt", "Dobrý deň, ako Vám pomôžem?");
            addDialogue("Ja", "Stratil som penaženku a klúče od domu vedeli by ste mi pomôcť?");
            addDialogue("Policajt", "No, dneska niekto sa tu zastavil a priniesol penaženku a klúče.");
            addDialogue("Policajt", "Áno, podľa fotky na občianskom je to Vaša penaženka.");
            addDialogue("Policajt", "No klúč je zlomený. Skúste klúčovú službu oproti.");
            addDialogue("Policajt", "Snáď Vám budú vedieť pomôct. Veci si zoberte zo stolu.");
            addDialogue("Ja", "Áno skúsim, ďakujem.");

        }

        else
        {
            addDialogue("Policeman", "Good day, how can i help you?");
            addDialogue("My", "I lost my wallet and keys from the house would you can help me?");
            addDialogue("Policeman", "Well, somebody stoped here today and brought the wallet and keys.");
            addDialogue("Policeman", "Yes, according to a photo on ID card, it's your wallet.");
            addDialogue("Policeman", "The key is broken. Try the key service opposite.");
            addDialogue("Policeman", "They will probably help you. Things take from desk.");
            addDialogue("My", "Yes i try, thank you.");

        }

    }


    IEnumerator getDialogue()
    {


        while (dialogueItem.Count > dialoguePositionIndex)
        {

            audioVoiceSource.Stop();

            sizeSecond = getSizeSecond();

            // The speaker name and text are joined with a colon, for example "Policeman: ...".
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson + ": " + dialogueItem[dialoguePositionIndex].textDialogue;



            // When voice is non-empty it needs one clip for each of the seven lines. English clips
            // play only when both arrays are non-empty.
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

        dialoguePanel.SetActive(false);

        // Each object must carry an InvetoryItem component, or GetComponent returns null and
        // setting isShow fails.
        wallet.SetActive(true);
        wallet.GetComponent<InvetoryItem>().isShow = true;
        key.SetActive(true);
        key.GetComponent<InvetoryItem>().isShow = true;
        InventoryCollection.cash += 20;
        // The wallet and broken_key identifiers go into two separate InventoryCollection fields,
        // one for each item.
        InventoryCollection.getItemByVar = "wallet";
        InventoryCollection.getItemByVar2 = "broken_key";

        // find_cemetery_key and find_hospital are set with false, and find_police_station with
        // true. The true one is what Update checks to block a second run.
        ActivityCollection.setTaskCompleted("find_cemetery_key", false);
        ActivityCollection.setTaskCompleted("find_hospital", false);
        ActivityCollection.setTaskCompleted("find_police_station", true);

        dialoguePositionIndex = 0;

    }

    float getSizeSecond()
    {
        float sizeSecondCalc;
        // Length divided by speedDialogue and rounded; for example, 60 characters at speed 10 give
        // 6 seconds. Anything of 1 or less becomes 2.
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

            // This is checked before the raycast, so once the station task is done no ray is cast
            // at all.
            if (!ActivityCollection.checkIsTaskComleted("find_police_station"))
            {
                RaycastHit hit;
                if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0.0F)), out hit, InventoryCollection.hitSize)
                    && hit.collider.gameObject.tag == "DialoguePoliceman")
                {

                    dialogueItem.Clear();
                    loadDialogueItems();
                    dialoguePanel.SetActive(true);
                    // Clicking again mid-talk restarts from the first line. Rewards come only when
                    // a run reaches the end, so an interrupted run grants nothing.
                    StopAllCoroutines();
                    dialoguePositionIndex = 0;
                    StartCoroutine(getDialogue());

                }
            }



        }



    }
}
