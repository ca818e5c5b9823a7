/*
 * Lights up while theme 0 is active; a click from theme 1 switches back to theme 0, saves it as
 * "Thema" and reloads the shop scene.
 */
using UnityEngine;

public class FrogThemaButton : MonoBehaviour {
	public Sprite an;
	public Sprite aus;
	


	void Start () {


	}
	

	void Update () {

		if (ThemenChanger.th == 0) {
				GetComponent<SpriteRenderer> ().sprite = an;
		} else {
				GetComponent<SpriteRenderer> ().sprite = aus;		
		}

	}

	void OnMouseUpAsButton() {

	if (ThemenChanger.th == 1) {
	MusikPlayer.sp = 0;
	ThemenChanger.th = 0;
	PlayerPrefs.SetInt ("Thema", ThemenChanger.th);
	Application.LoadLevel ("shop");
	}
	}


}
