/*
 * On start, sets the back button label and shows the matching controls image for the current
 * language: Slovak when InventoryCollection.language is 1, English otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlsLanguageController : MonoBehaviour
{
	public Text backToMenu;
	public GameObject controlsImageEn;
	public GameObject controlsImageSk;

	void Start(){
		if(InventoryCollection.language == 1){
			backToMenu.text = "Späť do menu";
    
			controlsImageEn.SetActive(false);
			controlsImageSk.SetActive(true);
		}
		else{
			backToMenu.text = "Back to menu";

			controlsImageEn.SetActive(true);
			controlsImageSk.SetActive(false);
		}
	}
}
