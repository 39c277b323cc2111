/*
 * Each frame reads the language and task progress, then shows the current objective and a heading
 * in two UI texts. The objective follows a fixed chain: the cemetery key, then the hospital, then
 * the police station. Slovak is shown when the language equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TasksActivity : MonoBehaviour
{
    public Text taskText;
    public Text activityTaskText;

    private int language;
    private bool completeCemeteryKey;
    private bool taskNewFindHospitalRecover;
    private bool taskNewFindPoliceStation;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // These values are read again every frame, so changes made by other scripts show up
        // without any notification.
        language = Inventory.language;
        completeCemeteryKey = Inventory.completeCemeteryKey;
        taskNewFindHospitalRecover = ActivityCollection.checkIsTaskComleted("find_hospital");
        taskNewFindPoliceStation = ActivityCollection.checkIsTaskComleted("find_police_station");

        if(completeCemeteryKey == false)
        {
            if (language == 1)
            {
                activityTaskText.text = "Nájdi klúč od cintorínu a otvor s ním bránu.";
            }
            else
            {
                activityTaskText.text = "Find the key of the cemetery gate and open gate.";
            }
        }
        // The three checks exclude each other, so at most one of them writes per frame. Once the
        // police station task is done, whether or not the hospital is, none matches and the text
        // keeps whatever was last written.
        if(completeCemeteryKey && taskNewFindHospitalRecover == false && taskNewFindPoliceStation == false)
        {
            if (language == 1)
            {
                activityTaskText.text = "Nájdi nemocnicu a nechaj sa ošetriť.";
            }
            else
            {
                activityTaskText.text = "Find the hospital and let you heal.";
            }
        }

        if (completeCemeteryKey && taskNewFindHospitalRecover && taskNewFindPoliceStation == false)
        {
            if (language == 1)
            {
                activityTaskText.text = "Nájdi policajnú stanicu. Zisti kto si a zikaj nový občiansky preukaz.";
            }
            else
            {
                activityTaskText.text = "Find a police station. Find out who you are and give you a new identity card.";
            }
        }

        // The heading is set every frame, whatever the progress.
        if(language == 1)
        {
            taskText.text = "Úlohy";
        }
        else
        {
            taskText.text = "Task";
        }
    }

   
}
