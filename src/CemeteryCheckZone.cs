/*
 * When the player's object enters this trigger, the cemetery-key task is marked completed with a
 * save requested.
 */
using UnityEngine;

public class CemeteryCheckZone : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "FirstPerson" && !ActivityCollection.checkIsTaskComleted("find_cemetery_key"))
        {
            ActivityCollection.setTaskCompleted("find_cemetery_key", true);
        }
    }
}
