/*
 * Sells the dragon for 20000 FlyCoins, saves the ownership flag and the new balance to
 * PlayerPrefs, and each frame moves itself to x 18 or x 50 depending on ownership.
 */
using UnityEngine;

public class DragonBuyButton : MonoBehaviour {
		public GameObject bm;



	void Start () {
	
	}
	

	void Update () {

		if (ThemenChanger.dragon == 0){
			GetComponent<Transform> ().position = new Vector3 (18, 10.5f, -5);
		} 

		else if (ThemenChanger.dragon == 1) {
			GetComponent<Transform> ().position = new Vector3 (50, 10.5f, -5);		
		}

	}

	void OnMouseUpAsButton(){
		// Both values are saved at once so that a restart keeps the purchase and the charge
		// together; bm is moved into place to show the result.
		if(LiveUndPunkte.flycoins >= 20000){
			ThemenChanger.dragon = 1;
			PlayerPrefs.SetInt("Dragon", ThemenChanger.dragon);
			LiveUndPunkte.flycoins -= 20000;
			PlayerPrefs.SetFloat("FlyCoins", LiveUndPunkte.flycoins);
			bm.GetComponent<Transform>().position = new Vector3(0, -30, -6);
			bm.GetComponent<TextMesh>().text = "You bought DRAGON!";

				}
				else if (LiveUndPunkte.flycoins < 50000) {
			bm.GetComponent<Transform>().position = new Vector3(0, -30, -6);
			bm.GetComponent<TextMesh>().text = "Not enough FlyCoins!";	
				}
	}




}
