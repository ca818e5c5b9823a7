/*
 * Animates the frog on a countdown t: theme 0 blinks between ao and az, and theme 1 cycles d1 to
 * d5, each picked by ThemenChanger.th.
 */
using UnityEngine;

public class FrogAnimation : MonoBehaviour {
	public Sprite ao;
	public Sprite az;
	
	public Sprite d1;
	public Sprite d2;
	public Sprite d3;
	public Sprite d4;
	public Sprite d5;
	
	
	/// <summary>
	/// Starts at 1, so the first sprite change comes one second after the object appears.
	/// </summary>
	private float t = 1f;
	public float tfo1 = 2.1f;
	public float tfo2 = 1.8f;
	public float tfz = 0.1f;
	/// <summary>
	/// Picks the open time after the next blink: 1 uses tfo1, 2 uses tfo2.
	/// </summary>
	private int tfoc = 1;



	void Start () {

	}


	void Update () {

		t = t - Time.deltaTime;

		if (ThemenChanger.th == 0) {
			if (t <= 0) {

				if (GetComponent<SpriteRenderer>().sprite == ao) {
					GetComponent<SpriteRenderer>().sprite = az;
					t = tfz;
				} else if (GetComponent<SpriteRenderer>().sprite != ao) {
					GetComponent<SpriteRenderer>().sprite = ao;
					if (tfoc == 1) {
						t = tfo1;
						tfoc = 2;
					} else if (tfoc == 2) {
						t = tfo2;
						tfoc = 1;
					}

				}

			}
		} 
		
		
		else if (ThemenChanger.th == 1) {
		
					if (t <= 0) {
						
						if (GetComponent<SpriteRenderer>().sprite == d1) {
							GetComponent<SpriteRenderer>().sprite = d2; 
							t = tfz;
				}
				
				
						else if (GetComponent<SpriteRenderer>().sprite == d2) {
							GetComponent<SpriteRenderer>().sprite = d3; 
							t = tfz;
				}
				
				
						else if (GetComponent<SpriteRenderer>().sprite == d3) {
							GetComponent<SpriteRenderer>().sprite = d4; 
							t = tfz;
				}
				
				
						else if (GetComponent<SpriteRenderer>().sprite == d4) {
							GetComponent<SpriteRenderer>().sprite = d5; 
							t = tfz;
				}


						else {
							// Any sprite outside d1 to d4, such as d5 or a leftover frog sprite,
							// restarts at d1.
							GetComponent<SpriteRenderer>().sprite = d1;  
							t = tfz;
				}
						
			}
		}

	}

}
