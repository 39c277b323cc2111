using UnityEngine;

public class AchievementsGameController : MonoBehaviour
{
    private bool sceneAchievementsLoad;

    // Update is called once per frame
    void Update()
    {
        
    }
}
