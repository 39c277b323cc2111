/*
 * On start, shows either the Sk or the En pair of book objects and hides the other pair. Sk is
 * chosen only when InventoryCollection.language is 1, and En for every other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookLanguageController : MonoBehaviour
{
	public GameObject presentEn;
	public GameObject gameNameEn;
	public GameObject presentSk;
	public GameObject gameNameSk;

	void Start(){
		if(InventoryCollection.language == 1){
			presentSk.SetActive(true);
			gameNameSk.SetActive(true);
			presentEn.SetActive(false);
			gameNameEn.SetActive(false);
		}
		else{
			presentSk.SetActive(false);
			gameNameSk.SetActive(false);
			presentEn.SetActive(true);
			gameNameEn.SetActive(true);
		}
	}
}
