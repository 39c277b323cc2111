/*
 * Sets the in-game menu and prompt labels to Slovak or English at start, by
 * InventoryCollection.language, and afterwards keeps the map prompt in step with the M key. The
 * mapShow flag only tracks which prompt text is shown; each M press flips it and rewrites
 * enlargeMap in the current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLanguageController : MonoBehaviour
{
	public Text gameName;
	public Text enlargeMap;
	public Text newGame;
	public Text saveGame;
	public Text loadGame;
	public Text loadAutosave;
	public Text gameExit;
	public Text goHiddingPlace;
	public Text exitHiddingPlace;
	public Text goRacing;
	public Text exitRacing;
	/// <summary>
	/// False until the first M press, so that first press switches the prompt to the cancel
	/// wording.
	/// </summary>
	private bool mapShow;

	void Start(){
		if(InventoryCollection.language == 1){
			gameName.text = "Navždy v mojich šľapajach 3";
			enlargeMap.text = "Stlač M pre zväčšenie mapy";
			newGame.text = "Nová hra";
			saveGame.text = "Uložiť hru";
			loadGame.text = "Nahrať hru";
			loadAutosave.text = "Nahrať autosave";
			gameExit.text = "Koniec hry";
			goHiddingPlace.text = "Choď do skrýše";
			exitHiddingPlace.text = "Preč";
			goRacing.text = "Ísť závodiť";
			exitRacing.text = "Preč";
		}
		else{
			gameName.text = "Forever in my footsteps 3";
			enlargeMap.text = "Press M to enlarge map";
			newGame.text = "New game";
			saveGame.text = "Save game";
			loadGame.text = "Load game";
			loadAutosave.text = "Load autosave";
			gameExit.text = "Exit game";
			goHiddingPlace.text = "Go to hidding place";
			exitHiddingPlace.text = "Exit";
			goRacing.text = "Go racing";
			exitRacing.text = "Exit";
		}
	}

	void Update(){
		if (Input.GetKeyDown(KeyCode.M)) {
        	// The language is read on each press, so the prompt follows the current value even if
        	// it changed after Start.
        	if(InventoryCollection.language == 1){
	            if(mapShow == false){
	            	enlargeMap.text = "Stlač M pre zrušenie mapy";
	            	mapShow = true;
	            }
	            else {
	            	enlargeMap.text = "Stlač M pre zväčšenie mapy";
	            	mapShow = false;
	            }
	        }
	        else {
	        	if(mapShow == false){
	            	enlargeMap.text = "Press M to cancel map";
	            	mapShow = true;
	            }
	            else {
	            	enlargeMap.text = "Press M to enlarge map";
	            	mapShow = false;
	            }
	        }
        }
	}
}
