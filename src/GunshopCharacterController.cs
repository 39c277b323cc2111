/*
 * Drives the gun shop conversations and the sale of the gun with gold bullets. On E or a click at
 * an object tagged DialogueGunshop, Update picks one of two scripts from task flags: the first
 * visit after find_castle_fireplace, or the buy script once find_diary is done and cash reaches
 * 2000. Each loader sets typeVoice, which getDialogue uses to choose between voice/voiceEn and
 * voice2/voiceEn2 while it shows each line for getSizeSecond seconds. When the coroutine ends, it
 * either completes the sale, taking 2000 cash and placing the gun, or marks find_gun_shop
 * completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GunshopCharacterController : MonoBehaviour
{

    //DIALOG
    protected List<DialogueItem> dialogueItem;
    /// <summary>
    /// Index of the next line; it also indexes whichever clip arrays typeVoice selects.
    /// </summary>
    protected int dialoguePositionIndex;
    public Text showDialogue;
    public GameObject dialoguePanel;
    public AudioClip[] voice;
    public AudioClip[] voiceEn;   
    /// <summary>
    /// Clips for the buy script, paired by index with its four lines.
    /// </summary>
    public AudioClip[] voice2;
    public AudioClip[] voiceEn2;

    private AudioSource audioVoiceSource;

    //SHOW HIT RAY
    public Text cursorTextHit;

    /// <summary>
    /// Static, so every instance shares it; it holds the current line's wait.
    /// </summary>
    private static float sizeSecond;

    //GUN
    public GameObject gunWithBullets;

    public Camera myCamera;

    private void addDialogue(string newNamePerson, string newTextDialogue)
    {
        dialogueItem.Add(new DialogueItem(newNamePerson, newTextDialogue));
    }

    void Start()
    {
        // The gun stays hidden until a sale at the end of getDialogue shows it.
        gunWithBullets.SetActive(false);
        audioVoiceSource = GetComponent<AudioSource>();
        audioVoiceSource.volume = InventoryCollection.setVolume;
        dialoguePanel.SetActive(false);
        dialogueItem = new List<DialogueItem>();       
        // Lines are loaded again on each interaction, so this only prepares the list.
        loadDialogueItems();
    }

    void loadDialogueItems()
    {   
        // typeVoice is set by whichever loader ran last, which tells getDialogue which clip arrays
        // go with the current lines.
        typeVoice = 1;

        // Slovak lines are used when language is 1 and English otherwise; both sets hold twelve
        // lines.
        if( InventoryCollection.language == 1 ){

            addDialogue("Ja", "Dobrý deň, čo potrebujem k tomu aby sa dala u Vás kúpiť zbraň?");
            addDialogue("Predavač", "Dobrý deň, v prvom rade zbrojný preukaz.");
            addDialogue("Ja", "To by nemal byť problem, ten mám.");
            addDialogue("Predavač", "Tak potom asi cca 700 peňazí. To sú najlacnejšie zbrane.");
            addDialogue("Ja", "No môže byť. Ale potrebujem takú čo striela zlaté náboje. Máte takú?");
            addDialogue("Prtedavač", "No predstavte si že áno. Ale tam cena začína od 2000 peňazí.");
            addDialogue("Ja", "Aha, ďakujem za informácie.");
            addDialogue("Ja", "Vedel by ste mi poradiť kde sa tu v okolí dajú zarobiť nejaké peniaze?");
            addDialogue("Predavač", "No ak hľadáte malé peniaze chodťe zbierať drobné po zemi.");
            addDialogue("Predavač", "Ak máte záujem o vačšie peniaze choďte sa spýtať vedľa do obchodu s pneumatikami.");
            addDialogue("Predavač", "Ale nato budete potrebovať veľké vodičšké skúsenosti.");
            addDialogue("Ja", "Ďakujem za informácie. Idem tam.");

        }else{

            addDialogue("My", "Good day, what do I need to buy a gun?");
            addDialogue("Salesman", "Good day, first of all firearms license.");
            addDialogue("My", "That should not be a problem. I have.");
            addDialogue("Salesman", "So them about 700 cash. These are the cheapest guns.");
            addDialogue("My", "Well it can be. But I need what the golden bullets shot. Do you have that?");
            addDialogue("Salesman", "Well, imagine that it is. but the price starts at 2000 cash.");
            addDialogue("My", "Oh, thank you for the information.");
            addDialogue("My", "Would you like to advise me where some money can be made around here?");
            addDialogue("Salesman", "Well if you are looking for a small money get them on the ground.");
            addDialogue("Salesman", "If you interesed for more money go to ask alongside to the tire shop.");
            addDialogue("Salesman", "But them you need a great driving skills.");
            addDialogue("My", "Thank you for information. I am going there.");
            
        }

    }

    /// <summary>
    /// The caller clears dialogueItem first; this loader only appends its four lines.
    /// </summary>
    void loadDialogueItemsBuyGun(){
        
        typeVoice = 2;

        if(InventoryCollection.language == 1){
            addDialogue("Ja", "Zdravím, chcel by som kúpiť tú pištol so zlatými nábojmi.");
            addDialogue("Predavač", "A máš 2000 peňazí?");
            addDialogue("Ja", "Áno mám.");
            addDialogue("Predavač", "Teda si ju môžeš zobrať zo stola.");
        }else{
            addDialogue("My", "Hello, I would like to buy the golden gun.");
            addDialogue("Salesman", "And you have 2000 cash?");
            addDialogue("My", "Yes, I have.");
            addDialogue("Salesman", "Then you can take her from the table.");
        }

    }

    // COROUTINE AND DIALOG 
    IEnumerator getDialogue()
    {
        while(dialogueItem.Count > dialoguePositionIndex)
        {

            //STOP VOICE BEFORE RECORD!
            audioVoiceSource.Stop();

            // The wait is taken from the current line before the index advances.
            sizeSecond = getSizeSecond();
            showDialogue.text = dialogueItem[dialoguePositionIndex].namePerson+": "+dialogueItem[dialoguePositionIndex].textDialogue;

            // A typeVoice of 1 uses voice/voiceEn and 2 uses voice2/voiceEn2; when the base array
            // is empty, no clip plays in either language.
            if(typeVoice == 1)
            {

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

            }else{
                if(typeVoice == 2 && voice2.Length != 0)
                {

                    if(InventoryCollection.language == 1)
                    {
                        audioVoiceSource.PlayOneShot(voice2[dialoguePositionIndex],10.0f);
                    }else{
                        if(voiceEn2.Length != 0)
                        {
                            audioVoiceSource.PlayOneShot(voiceEn2[dialoguePositionIndex],10.0f);
                        }
                    }

                }
            }


            dialoguePositionIndex++;
            yield return new WaitForSeconds(sizeSecond);
        }

        // After the last line, a sale happens only if find_gun_shop was already completed before
        // this talk, the gun is not yet bought and cash is still at least 2000. The first talk
        // never sells, because it starts with find_gun_shop not completed.
        dialoguePanel.SetActive(false);

        //CHECK TASK
        if(ActivityCollection.checkIsTaskComleted("find_gun_shop") && !ActivityCollection.checkIsTaskComleted("buy_gun_with_bullets") && InventoryCollection.cash >= 2000)
        {
            //DELETE 2000
            InventoryCollection.cash -= 2000;

            //DROP GUN ON THE TABLE
            gunWithBullets.SetActive(true);
            gunWithBullets.GetComponent<InvetoryItem>().isShow = true;

            InventoryCollection.getItemByVar = "gun_with_bullets";

            //SET TASK
            ActivityCollection.setTaskCompleted("find_gun_shop",false);
            // Together with find_gun_shop above, the tire shop and cash tasks are reset to not
            // completed, and buy_gun_with_bullets is marked completed.
            ActivityCollection.setTaskCompleted("find_tire_shop",false);
            ActivityCollection.setTaskCompleted("earn_2000_cash",false);

            ActivityCollection.setTaskCompleted("buy_gun_with_bullets",true);

        }else
        {
            if(!ActivityCollection.checkIsTaskComleted("find_gun_shop"))
            {
                // A first visit, even with 2500 cash, ends here by completing find_gun_shop; a
                // later visit with find_diary done and at least 2000 cash then runs the buy script
                // and takes the sale path.
                ActivityCollection.setTaskCompleted("find_gun_shop",true);
            }
        }

        dialoguePositionIndex = 0;
    }

    private float getSizeSecond()
    {
        // The rounded line length over InventoryCollection.speedDialogue; results of 0 or 1 become
        // 2 seconds.
        float roundSecond = Mathf.Round((dialogueItem[dialoguePositionIndex].textDialogue.Length / InventoryCollection.speedDialogue));

        if(roundSecond <= 1)
        {
            roundSecond = 2;
        }

        return roundSecond;
    }

    /// <summary>
    /// Starts at 1 and is changed only by the two loaders.
    /// </summary>
    int typeVoice = 1;

    void Update() {
    
        if(Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Mouse0)){
                
            RaycastHit hit;
            // The ray is cast from the viewport centre, up to InventoryCollection.hitSize.
            if(Physics.Raycast(myCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, InventoryCollection.hitSize)){
                if(hit.collider.gameObject.tag == "DialogueGunshop"){
                    // The first script runs only before find_gun_shop is completed and only after
                    // find_castle_fireplace is completed.
                    if(!ActivityCollection.checkIsTaskComleted("find_gun_shop") && ActivityCollection.checkIsTaskComleted("find_castle_fireplace"))
                    {

                        dialogueItem.Clear();
                        loadDialogueItems();

                        dialoguePanel.SetActive(true);
                        
                        // Stopping any running conversation and resetting the index restarts it
                        // from the first line.
                        StopAllCoroutines();
                        dialoguePositionIndex = 0;
                        StartCoroutine(getDialogue());
                    }else 
                    {

                        // The buy script needs the gun not yet bought, at least 2000 cash, and
                        // both the diary and castle fireplace tasks completed; if neither branch
                        // matches, the click does nothing.
                        if(!ActivityCollection.checkIsTaskComleted("buy_gun_with_bullets") && InventoryCollection.cash >= 2000 && ActivityCollection.checkIsTaskComleted("find_diary") && ActivityCollection.checkIsTaskComleted("find_castle_fireplace"))
                        {
                            dialogueItem.Clear();
                            loadDialogueItemsBuyGun();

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
