using UnityEngine;

/*Trieda ktorá reprezentuje Úspech*/
[System.Serializable]
public class Achievement
{
    //Či bol úspech splnený alebo nie..
    public bool isCompleted;
    /*Premenná pre reprezentáciu ako inej premennej ktorá je registrova 
    na strane hernej aplikácie, nie na DB*/
    public string nameVariable;
    //Meno úspechu v Anglickom jazyku a v preloženom slovenskom jazyku
    public string nameAchievementEn;
    public string nameAchievementSk;
    //Popis úspechu v Anglickom jazyku a v preloženom slovenskom jazyku
    public string descriptionAchievementEn;
    public string descriptionAchievementSk;
    //Je tu uložený výsledok kolko kokosov bolo nájdených na ostrove (v tomto príklade)
    public int count;
    //je tu uložená maximálna hodnota úspechu (potrebné pre porovnanie)
    public int maxCount;

    /*Konštruktor do ktorého vkladáme parametre jednotlivých premenných */
    public Achievement(bool newIsCompleted, string newNameVariable, string newNameAchivementEn, string newNameAchievementSk, string newDescriptionAchievementEn, string newDescriptionAchievementSk, int newCount, int newMaxCount)
    {
        this.isCompleted = newIsCompleted;
        this.nameVariable = newNameVariable;
        this.nameAchievementEn = newNameAchivementEn;
        this.nameAchievementSk = newNameAchievementSk;
        this.descriptionAchievementEn = newDescriptionAchievementEn;
        this.descriptionAchievementSk = newDescriptionAchievementSk;
        this.count = newCount;
        this.maxCount = newMaxCount;
    }

    /*Metóda na porovnavanie či sa zhodujú dva rovnaké typy úspechu na 
    základe premennej*/
    public bool CompareTo(Achievement achievement)
    {
        if (this.nameVariable == achievement.nameVariable)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
