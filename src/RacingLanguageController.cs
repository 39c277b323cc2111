/*
 * Sets the racing prompt, leave and skip labels once at start: Slovak when
 * InventoryCollection.language is 1, English for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class RacingLanguageController : MonoBehaviour
{
	public Text goRacing;
	public Text getOut;
	public Text skipGame;

	void Start(){
		if(InventoryCollection.language == 1){
			goRacing.text = "Ísť pretekať";
			getOut.text = "Preč";
			skipGame.text = "Hru preskočíš stlačním F9";
		}
		else{
			goRacing.text = "Go racing";
			getOut.text = "Get out";
			skipGame.text = "For skip this game press F9";
		}
	}
}
