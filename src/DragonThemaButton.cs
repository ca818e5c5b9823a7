/*
 * Shows the on sprite while theme 1 is active; a click switches to theme 1 only when the dragon is
 * owned and theme 0 is current, then saves and reloads the shop.
 */
using UnityEngine;

public class DragonThemaButton : MonoBehaviour {
	public Sprite an;
	public Sprite aus;
	


	void Start () {


	}
	

	void Update () {

				if (ThemenChanger.th == 1) {
						GetComponent<SpriteRenderer> ().sprite = an;
				} else {
						GetComponent<SpriteRenderer> ().sprite = aus;		
				}

	}

	void OnMouseUpAsButton() {

		if (ThemenChanger.th == 0 && ThemenChanger.dragon == 1) {
	 	MusikPlayer.sp = 0;
		ThemenChanger.th = 1;
		PlayerPrefs.SetInt ("Thema", ThemenChanger.th);
		Application.LoadLevel ("shop");
	}
}

}
