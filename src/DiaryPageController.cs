using UnityEngine;

public class DiaryPageController : MonoBehaviour
{
    /// <summary>
    /// The diary page.
    /// </summary>
    public GameObject diaryPage;
    public static bool isShowDiaryPage = false;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (isShowDiaryPage || ActivityCollection.checkIsTaskComleted("go_home_and_read_diary_page")) {
            diaryPage.SetActive(true);
            diaryPage.GetComponent<InvetoryItem>().isShow = true;
            isShowDiaryPage = false;
            InventoryCollection.getItemByVar = "diary_page";
        }

    }
}
