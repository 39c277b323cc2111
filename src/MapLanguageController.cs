/*
 * At start, writes place names into the TextMesh on each of the eight map label objects: Slovak
 * when InventoryCollection.language is 1, English otherwise.
 */
using UnityEngine;

public class MapLanguageController : MonoBehaviour
{
	public GameObject cemetery;
	public GameObject hospital;
	public GameObject police;
	public GameObject keyservice;
	public GameObject home;
	public GameObject castle;
	public GameObject gunshop;
	public GameObject tireshop;

	void Start(){
		// Every referenced object needs a TextMesh component; otherwise GetComponent returns null
		// and the text assignments below throw.
		TextMesh cemeteryText = cemetery.GetComponent<TextMesh>();
		TextMesh hospitalText = hospital.GetComponent<TextMesh>();
		TextMesh policeText = police.GetComponent<TextMesh>();
		TextMesh keyserviceText = keyservice.GetComponent<TextMesh>();
		TextMesh homeText = home.GetComponent<TextMesh>();
		TextMesh castleText = castle.GetComponent<TextMesh>();
		TextMesh gunshopText = gunshop.GetComponent<TextMesh>();
		TextMesh tireshopText = tireshop.GetComponent<TextMesh>();

		// The labels are set once, so a language change after Start is not reflected until Start
		// runs again.
		if(InventoryCollection.language == 1){
			cemeteryText.text = "Cintorín";
			hospitalText.text = "Nemocnica";
			policeText.text = "Polícia";
			keyserviceText.text = "Klúčová služba";
			homeText.text = "Dom";
			castleText.text = "Hrad";
			gunshopText.text = "Predajňa zbraní";
			tireshopText.text = "Predajňa pneumatík";
		}
		else{
			cemeteryText.text = "Cemetery";
			hospitalText.text = "Hospital";
			policeText.text = "Police";
			keyserviceText.text = "Key Service";
			homeText.text = "Home";
			castleText.text = "Castle";
			gunshopText.text = "Gun shop";
			tireshopText.text = "Tire Shop";
		}
	}
}
