/*
 * At start, writes the captions for the retry, exit, death and skip texts: Slovak when
 * InventoryCollection.language is 1, English for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HiddingPlaceLanguageController : MonoBehaviour
{
	public Text tryAgain;
	public Text exitShooter;
	public Text youDied;
	public Text tryAgain2;
	public Text skipGame;

	void Start(){
		if(InventoryCollection.language == 1){
			tryAgain.text = "Skús znovu";
			exitShooter.text = "Preč";
			youDied.text = "Zomrel si!";
			tryAgain2.text = "Skús znovu";
			skipGame.text = "Hru preskočíš stlačním F9";
		}
		else{
			tryAgain.text = "Try again";
			exitShooter.text = "Exit";
			youDied.text = "You died!";
			tryAgain2.text = "Try again";
			skipGame.text = "For skip this game press F9";
		}
	}
}
