/*
 * Flips between sprites t1 and t2 every animationsdauer seconds; any sprite other than t1 becomes
 * t1.
 */
using UnityEngine;

public class flyanimation : MonoBehaviour {

	public Sprite t1;
	public Sprite t2;
	/// <summary>
	/// Starts at 0, so the first Update already swaps the sprite.
	/// </summary>
	private float t;
	public float animationsdauer = 0.2f;


	void Start () {
	
	}
	

	void Update () {
	
		t = t - Time.deltaTime;

		if (t <= 0) {
		
			t = animationsdauer;

			if (GetComponent<SpriteRenderer>().sprite == t1) {
				GetComponent<SpriteRenderer>().sprite = t2;
			}

			else if (GetComponent<SpriteRenderer>().sprite != t1) {
				GetComponent<SpriteRenderer>().sprite = t1;
			}

		}
	
	}

}
