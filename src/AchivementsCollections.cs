using System.Collections.Generic;
using UnityEngine;

public class AchivementsCollections : MonoBehaviour
{
    //Pole objektov ktoré reprezentusú úspechy, zatiaľ je nateraz len jeden úspech
    private static List<Achievement> achievements = new List<Achievement>();

    private void Start()
    {
        if (achievements.Count > 0) return; //Úspechy už sú v liste z predošlého štartu
        //Do listu úspechov pridáme jeden nový s nasledujúcimi hodnotami..
        achievements.Add(new Achievement(false, "find_5_coconuts", "Find five coconuts", "Nájdi pať kokosov", "Find in the island five coconuts", "Nájdi na ostrove päť kokosov", 0, 5));
    }

    /*Metóda, ktorá kontroluje či daný úspech bol kompletne vyriešený 
    podľa ručnej premennej, metóda vychádza
    z listu achievements*/
    public static bool checkIsCompleted(string nameVariable)
    {
        return achievements.Find(obj => obj.nameVariable == nameVariable).isCompleted;
    }

    //Metóda nastaví daný úspech na splnený, vychádza z listu achievements
    public static void setCompleted(string nameVariable)
    {
        achievements.Find(obj => obj.nameVariable == nameVariable).isCompleted = true;
    }
}
