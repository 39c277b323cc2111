/*
 * Labels the main menu buttons in Slovak or English, chosen by InventoryCollection.language.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLanguageController : MonoBehaviour
{
	public Text gameName;
	public Text newGame;
	public Text loadGame;
	public Text loadAutosave;
	public Text controls;
	public Text changeLanguage;
	public Text options;
	public Text credits;
	public Text exitGame;

	void Start(){
		changeSetLanguage();
	}

	void Update()
	{
		
	}

	/// <summary>
	/// Public so it can be called again after the language changes; Start calls it once. The
	/// language button shows the other language's name: "English" while Slovak is active and
	/// "Slovensky" otherwise.
	/// </summary>
	public void changeSetLanguage(){
		if(InventoryCollection.language == 1){
			gameName.text = "Navždy v mojich šľapajach 3";
			newGame.text = "Nová hra";
			loadGame.text = "Nahrať hru";
			loadAutosave.text = "Nahrať autosave";
			controls.text = "Ovládanie";
			changeLanguage.text = "English";
			options.text = "Nastavenia";
			credits.text = "Autor";
			exitGame.text = "Koniec hry";
		}
		else{
			gameName.text = "Forever in my footsteps 3";
			newGame.text = "New game";
			loadGame.text = "Load savegame";
			loadAutosave.text = "Load autosave";
			controls.text = "Controls";
			changeLanguage.text = "Slovensky";
			options.text = "Options";
			credits.text = "Credits";
			exitGame.text = "Exit game";
		}
	}
}
