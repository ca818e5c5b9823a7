using UnityEngine;

public class FlyCoinsText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Refreshed every frame, so purchases show at once.
		GetComponent<TextMesh>().text = "" + LiveUndPunkte.flycoins + "  FlyCoins" ;

	}
}
