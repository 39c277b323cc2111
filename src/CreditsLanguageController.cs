/*
 * Fills the credits screen with Slovak or English text once at start, chosen by
 * InventoryCollection.language, and lets the F key show or hide the autorImage object while the
 * screen runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsLanguageController : MonoBehaviour
{
	public Text gameName;
	public Text creditsText;
	public GameObject autorImage;
	public Text backButton;

	void Start(){

		//hide autor image
		autorImage.SetActive(false);

		// Hidden before anything else, so the screen always opens without the image whatever its
		// state in the scene.
		if(InventoryCollection.language == 1){
			gameName.text = "Navždy v mojich šľapajach 3";
			// The first line is assigned with =, so any text set in the editor is replaced; each
			// following line is appended with +=.
			creditsText.text = "Príbeh, grafika a program \n\n";
			creditsText.text += "Peter Novak \n\n\n";
			creditsText.text += "Webová stránka \n\n";
			creditsText.text += "footsteps.example \n\n\n";
			creditsText.text += "Kontakt \n\n";
			creditsText.text += "contact@footsteps.example \n\n\n";
			creditsText.text += "Licencia \n\n";
			creditsText.text += "Freeware \n\n\n";
			creditsText.text += "Verzia \n\n";
			creditsText.text += "1.2.4 \n\n";
			backButton.text = "Späť do menu";
		}
		else{
			gameName.text = "Forever in my footsteps 3";
			creditsText.text = "Story, graphics and programming \n\n";
			creditsText.text += "Peter Novak \n\n\n";
			creditsText.text += "Website \n\n";
			creditsText.text += "footsteps.example \n\n\n";
			creditsText.text += "Contact \n\n";
			creditsText.text += "contact@footsteps.example \n\n\n";
			creditsText.text += "License \n\n";
			creditsText.text += "Freeware \n\n\n";
			creditsText.text += "Version \n\n";
			creditsText.text += "1.2.4 \n\n";
			backButton.text = "Back to menu";
		}
	}

	void Update(){
		// Reacts only on the key-down frame, so holding F flips the image once rather than every
		// frame.
		if (Input.GetKeyDown(KeyCode.F)) {
        	if(autorImage.activeSelf){
	            autorImage.SetActive(false);
	        }
	        else {
	            autorImage.SetActive(true);
	        }
        }
	}
}
