/*
 * Keeps lives and points in static fields, hides life icons as lives drop, and runs the game-over
 * sequence once.
 */
using UnityEngine;

public class LiveUndPunkte : MonoBehaviour {


	public static int live = 3;
	public static int points = 0;
	/// <summary>
	/// Static initializers read PlayerPrefs when the class is first used, so the record and balance
	/// start from saved values.
	/// </summary>
	public static int pointrecord = PlayerPrefs.GetInt ("PointRecord");
	public static int lasttry = 0;
	public static float flycoins = PlayerPrefs.GetFloat ("FlyCoins");


	public GameObject fl1;
	public GameObject fl2;
	public GameObject fl3;

	public Rigidbody2D go;
	public Rigidbody2D eta;
	public Rigidbody2D nr;

	public Rigidbody2D plfly;
	public Rigidbody2D mfly;

	public TextMesh tm;
	public TextMesh tmr;
	public TextMesh tmlt;


	void Start () {
		tmr.text = "Record: " + pointrecord;
		tmlt.text = "Last try: " + lasttry;
	}
	

	void Update () {

		if (live == 2) {
			fl3.SetActive (false);
		}

		else if (live == 1) {
			fl3.SetActive (false);
			fl2.SetActive (false);
		}

		else if (live <= 0 && live >= -4) {
			fl3.SetActive (false);
			fl2.SetActive (false);
			fl1.SetActive (false);
			
			if (points > pointrecord) {
				pointrecord = points;
				PlayerPrefs.SetInt ("PointRecord", pointrecord);
				nr.position = new Vector2 (0, -33);
			}


			lasttry = points;
			go.position = new Vector2 (0, 15);
			eta.position = new Vector2 (0, 47);
			plfly.position = new Vector2 (-17, 0.5f);
			mfly.position = new Vector2 (14.5f, -0.5f);
			Spawner.l = 0;
			NoRewardAd.adcount --;
			PlayerPrefs.SetInt("AdCount", NoRewardAd.adcount);

			live = -5;

			// Half the points become FlyCoins: 7 points give 3.5, which Mathf.Round makes 4.
			flycoins += Mathf.Round(points / 2f);
			PlayerPrefs.SetFloat("FlyCoins", flycoins);
		}

		else if(live <= -5){
			// After game over the two flies return to their start once plfly passes x 80,
			// repeating their pass.
			if (plfly.position.x >= 80) {
				plfly.position = new Vector2 (-17, 0.5f);
				mfly.position = new Vector2 (14.5f, -0.5f);
			}
		}

		tm.text = "" + points;
		
	}

}
