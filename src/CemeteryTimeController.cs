/*
 * Counts time while this object updates, stopping once the count reaches 400 seconds. Between 300
 * and 320 seconds, while find_cemetery_key does not read as completed, it shows a fence-jump hint
 * in the chosen language; at all other times it clears the text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CemeteryTimeController : MonoBehaviour {

    private float time;
    public Text info;

	
	// Update is called once per frame
	void Update ()
    {
        if (time < 400)
        {
            time += Time.deltaTime;
        }

        if (time > 300 && time < 320 && !ActivityCollection.checkIsTaskComleted("find_cemetery_key"))
        {
            if (InventoryCollection.language == 1)
                info.text = "Nápoveda: Plot sa pri správnom rozbehu dá aj preskočiť.";
            else
                info.text = "Help: The fence can be also jumped with the right run-up.";
        }
         else
            info.text = "";
    }
}
