/*
 * Pushes the body at three times vc3 each frame and destroys it once its y reaches vc3.y minus 25.
 */
using UnityEngine;

public class feuerball : MonoBehaviour {

	public Vector3 vc3;



	void Start () {
	
	}
	

	void Update () {
		GetComponent<Rigidbody2D>().velocity = vc3 * 3;

		if (GetComponent<Transform>().position.y >= vc3.y - 25) {
				Destroy (this.gameObject);
		}

	
	}

}
