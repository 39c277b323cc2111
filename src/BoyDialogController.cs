using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoyDialogController : MonoBehaviour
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
    public Camera myCamera;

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
    /// The audio voice source.
    /// </summary>
    private AudioSource audioVoiceSource;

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
        if (InventoryCollection.language == 1)
        {
            this.addDialogue("Ja", "Ahoj, ako sa darí?");
            this.addDialogue("Chlapec", "Dobrý deň, už bolo aj lepšie.");
            this.addDialogue("Ja", "Nemal by si byť v škole?");
            this.addDialogue("Chlapaec", "Nie, máme prázdniny.");
        }
        else
        {
            this.addDialogue("My", "Hello, we do not know from somewhere?");
            this.addDialogue("Boy", "Good day, I doubt this.");
        }

    }

    /// <summary>
    /// Gets the dialogue.
    /// </summary>
    /// <returns>The dialogue.</returns>
    IEnumerator getDialogue()
    {
        while (this.dialogueItem.Count > this.dialoguePositionIndex)
        {

            audioVoiceSource.Stop();
            sizeSecond = getSizeSecond();
            this.showDialogue.text = this.dialogueItem[this.dialoguePositionIndex].namePerson + ": " + this.dialogueItem[this.dialoguePositionIndex].textDialogue;



            if (voice.Length > 0)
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


            this.dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }
        this.dialoguePanel.SetActive(false);
        this.dialoguePositionIndex = 0;

    }

    /// <summary>
    /// Gets the size second.
    /// </summary>
    /// <returns>The size second.</returns>
    private float getSizeSecond()
    {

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
            RaycastHit hit;
            if (Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize) && hit.collider.gameObject.tag == "DialogueBoy")
            {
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
