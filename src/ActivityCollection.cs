using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivityCollection : MonoBehaviour
{
    //List úloh, zapisovanie viet ku úlohám na textscreen - zobrazenie
    private static List<ActivityItem> activityItems = new List<ActivityItem>();

    public Text taskName;
    public Text taskText;

    public GameObject canvasLoading;

    public GameObject saveGameImage;
    public Text saveGameText;

    public static bool save = false;

    /*Nastavujeme základné dáta úloh*/
    void Start()
    {
        saveGameImage.SetActive(false); //Nastaví premennú canvasu na nezobrazovanie
        if (activityItems.Count > 0) return; //Úlohy už sú v liste (z predošlého štartu alebo nahrané zo save)

        //Zapisovanie questov..
        activityItems.Add(new ActivityItem(false, "find_cemetery_key", "Nájdi klúč", "Nájdi klúč od cintorína a dostaň sa von.", "Find key", "Find cemetery key and get out."));
        activityItems.Add(new ActivityItem(false, "find_hospital", "Nájdi nemocnicu", "Nájdi nemocnicu a nechaj sa ošetriť.", "Find hospital", "Find hospital and let yourself be healted."));
        activityItems.Add(new ActivityItem(false, "find_police_station", "Nájdi policajnú stanicu", "Nájdi policajnú stanicu a vysvetli že si stratil doklady a klúče.", "Find police station", "Find police station and explain that you lost ID card and key's"));
        activityItems.Add(new ActivityItem(false, "find_key_service", "Nájdi klúčovú službu", "Nájdi klúčovú službu a daj si spraviť nové klúče.", "Find key service", "Find key service and make new keys."));
        activityItems.Add(new ActivityItem(false, "find_your_home", "Nájdi svoj dom", "Nájdi svoj dom a dostaň sa do vnútra.", "Find your home", "Find your home and get inside."));
        activityItems.Add(new ActivityItem(false, "find_bed_and_sleep", "Nájdi posteľ", "Nájdi posteľ a vyspi sa.", "Find a bed", "Find a bed and sleep."));
        activityItems.Add(new ActivityItem(false, "find_diary", "Nájdi denník", "Nájdi v dome denník a prečítaj si ho na stole.", "Find diary", "Find diary in house and read it on the desk."));
        activityItems.Add(new ActivityItem(false, "find_castle", "Nájdi hrad", "Nájdi hrad a získaj nové informácie.", "Find castle", "Find castle and get new informations."));
        activityItems.Add(new ActivityItem(false, "find_3_golden_cups", "Nájdi 3 čaše", "Nájdi tri zlaté čaše na hrade a daj ich hradnému mužovi.", "Find 3 golden cups", "Find three golden cups on the castle and give them the castleman."));
        activityItems.Add(new ActivityItem(false, "find_castle_fireplace", "Nájdi krb", "Nájdi na hrade krb v izbe.", "Find the fireplace", "Find fireplace in the room in the castle."));
        activityItems.Add(new ActivityItem(false, "find_gun_shop", "Nájdi predajňu zbraní", "Nájdi predajňu zbraní a opýtaj sa čo by stála zbraň so zlatími nábojmi.", "Find the gunshop", "Find the gunshop and ask what a gun and gold bullets would cost."));
        activityItems.Add(new ActivityItem(false, "find_tire_shop", "Nájdi predajňu pneumatík", "Nájdi predajňu pneumatík a spýtaj sa na prácu.", "Find a tire shop", "Find a tire shop and ask for a job."));
        activityItems.Add(new ActivityItem(false, "earn_2000_cash", "Zarob 2000 peňazí", "Zarob závodením aspoň 2000 peňazí.", "Earn 2000 cash", "Earn with racing at least 2000 cash."));
        activityItems.Add(new ActivityItem(false, "buy_gun_with_bullets", "Kúp zbraň s nábojmi", "Kúp zbraň so zlatými nábojmi v predajňni zbraní.", "Buy a gun with bullets", "Buy a gun with golden bullets in a weapon store."));
        activityItems.Add(new ActivityItem(false, "go_to_hidding_place", "Choď do tajnej skýše", "Choď do tajnej skrýše v hrade.", "Go to hidding place", "Go to hidden place in the castle."));
        activityItems.Add(new ActivityItem(false, "kill_all_ghost", "Znič všetkých dochov", "Znič všetkých duchov v tajnej skrýši v hrade.", "Destroy all ghost", "Destroy all ghost in the hidden place in the castle."));
        activityItems.Add(new ActivityItem(false, "go_home_and_read_diary_page", "Choď domov", "Choď domov a prečítaj si stránku z denníku na stole.", "Go home", "Go home and read the diary page on the desk."));
    }

    /*Metóda zisťuje stav konkrétnej úlohy*/
    public static bool checkIsTaskComleted(string taskVariable)
    {
        return activityItems.Exists(obj => obj.taskVariable == taskVariable && obj.isCompleted);
    }

    /*Metóda nastaví konkrétnu úlohu ako Dokončenú*/
    public static void setTaskCompleted(string taskVariable, bool saveGame = false)
    {
        ActivityItem item = activityItems.Find(obj => obj.taskVariable == taskVariable);
        if (item!=null)
            item.isCompleted = true;
        if (saveGame)
            save = true;
    }

    /*Metóda vracia list activit*/
    public static List<ActivityItem> getListData()
    {
        return activityItems;
    }

    /*Metóda nastaví list activit*/
    public static void setListData(List<ActivityItem> newActivityItems)
    {
        activityItems = newActivityItems;
    }

    /*Metóda reštartuje stav všetkých úloh na dokončené = false*/
    public static void reset_data()
    {
        foreach (ActivityItem activity in activityItems)
        {
            activity.isCompleted = false;
        }

        //Vynulovanie peňazí
        InventoryCollection.cash = 0;
    }

    /*Metóda získava poslednú nedokončenú úlohu zo zoznamu úloh*/
    private ActivityItem getLastTask()
    {
        return activityItems.Find(obj => obj.isCompleted == false);
    }

    //Podľa nastaveného jazyka sa zobrazí aktuálna úloha
    void Update()
    {
        if (getLastTask() != null && InventoryCollection.language == 1)
        {
            taskName.text = getLastTask().taskName;
            taskText.text = getLastTask().task;
        } else if (getLastTask() != null)
        {
            taskName.text = getLastTask().taskNameEn;
            taskText.text = getLastTask().taskEn;
        }
        //IF ak je premenna save true, tak sa zobrazi canvas, overi sa jazyk, uloží sa hra a akcia save sa dá na false
        if (save)
        {
            saveGameImage.SetActive(true);
            if (InventoryCollection.language == 1)
            {
                saveGameText.text = "Hra bola uložená..";
            } else
            {
                saveGameText.text = "Game saved..";
            }
            canvasLoading.GetComponent<SaveGameSystem>().SaveDataTofile(2);
            save = false;
            StartCoroutine(waitShowInfo(3));
        }
    }

    //Courutina next wait kde caka určitý časový interval, zavolá sa v triede hore..
    IEnumerator waitShowInfo(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        saveGameImage.SetActive(false);
        saveGameText.text = "";
    }
}


/*Trieda reprezentujúca jednu úlohu*/
[System.Serializable]
public class ActivityItem
{
    //Premenná úlohy či bola dokončená alebo nie..
    public bool isCompleted;

    /*Premenná pre reprezentáciu ako inej premennej ktorá je registrova 
    na strane hernej aplikácie, nie na DB*/
    public string taskVariable;

    //Názov úlohy v Anglickom jazyku a v preloženom slovenskom jazyku
    public string taskName;
    public string taskNameEn;

    //Hlavný text questu ktorý vidí užívatel v Anglickom jazyku a slovenskom
    public string task;
    public string taskEn;

    /*Konštruktor do ktorého vkladáme parametre jednotlivých premenných */
    public ActivityItem(bool newIsCompleted, string newTaskVariable, string newTaskName, string newTask, string newTaskNameEn, string newTaskEn)
    {
        this.isCompleted = newIsCompleted;
        this.taskVariable = newTaskVariable; 
        this.taskName = newTaskName;
        this.task = newTask;
        this.taskNameEn = newTaskNameEn;
        this.taskEn = newTaskEn;
    }

    /*Metóda na porovnavanie či sa zhodujú dva rovnaké typy aktivity na 
    základe premennej*/
    public bool CompareTo(ActivityItem item)
    {
        if (this.taskVariable == item.taskVariable)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
