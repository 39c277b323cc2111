/*
 * At start, writes the options screen title and its resolution, quality, save and back labels:
 * Slovak when InventoryCollection.language is 1, English otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsLanguageController : MonoBehaviour
{
	public Text gameName;
	public Text resolution;
	public Text graphicQuality;
	public Text saveSettings;
	public Text back;

	void Start(){
		if(InventoryCollection.language == 1){
			gameName.text = "Navždy v mojich šľapajach 3";
			resolution.text = "Rozlíšenie";
			graphicQuality.text = "Kvalita grafiky";
			saveSettings.text = "Uložiť nastavenie";
			back.text = "Späť";
		}
		else{
			gameName.text = "Forever in my footsteps 3";
			resolution.text = "Resolution";
			graphicQuality.text = "Graphic quality";
			saveSettings.text = "Save settings";
			back.text = "Back";
		}
	}
}
