/*
 * Spawns one fly at a time at eight fixed points, faster as the run goes on, while the static gate
 * l is 1. Each frame adds the frame time to the run clock t and the spawn clock st, picks a
 * difficulty band from t and, once st reaches that band's interval, creates a fly and zeroes st.
 * LiveUndPunkte sets l to 0 at game over, which stops spawning while both clocks keep running.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	/// <summary>
	/// Gate read every frame; only the value 1 allows spawning.
	/// </summary>
	public static int l = 1;



	/// <summary>
	/// Seconds since Start; selects the difficulty band.
	/// </summary>
	public static float t;
	/// <summary>
	/// Seconds since the last spawn; Start does not reset it, so it keeps whatever value the static
	/// already held.
	/// </summary>
	public static float st;
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;
	public GameObject s5;
	public GameObject s6;
	public GameObject s7;
	public GameObject s8;

	public GameObject flyr;
	public GameObject flyl;



	void Start () {
		// Only the run clock restarts here, so each new scene begins in the easy band.
		t = 0;

	}
	

	void Update () {
		
		t = t + Time.deltaTime;
		st = st + Time.deltaTime;

		if (l == 1) { //darf nur spawnen wenn l = 1
				
			//DIFFICULTY

			//Easy state 0 -10sek
			if (t >= 0 && t <= 10) {
					// Easy band, t 0 to 10: one fly per 0.75 s. Because st is zeroed instead of
					// reduced by the interval, the overshoot is lost: with 0.2 s frames st reads
					// 0.2, 0.4, 0.6, 0.8, so a fly appears only every 0.8 s.
					if (st >= 0.75f) { //interval = x SEKUNDEN 
						// With int arguments Random.Range excludes the upper bound, so x is 1 to 8
						// and each point has a one-in-eight chance.
						int x = Random.Range (1, 9);
						if (x == 1) {
					
						// Points s1 to s4 always get flyr and s5 to s8 get flyl; every copy takes
						// this spawner's rotation, not the point's.
						Instantiate (flyr, s1.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 2) {
					
						Instantiate (flyr, s2.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 3) {
						
						Instantiate (flyr, s3.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 4) {
						
						Instantiate (flyr, s4.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 5) {
						
						Instantiate (flyl, s5.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 6) {
						
						Instantiate (flyl, s6.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 7) {
						
						Instantiate (flyl, s7.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 8) {
						
						Instantiate (flyl, s8.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						}
					// Zeroing here starts the wait for the next fly.
					st=0;
				}
				

			} 



			//Normal state 10-30
			else if (t > 10 && t <= 30) {
				// Normal band, t above 10 up to 30: same branches with a 0.6 s interval.
				if (st >= 0.6f) { //interval = x SEKUNDEN 
					int x = Random.Range (1, 9);
					if (x == 1) {
						
						Instantiate (flyr, s1.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 2) {
						
						Instantiate (flyr, s2.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 3) {
						
						Instantiate (flyr, s3.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 4) {
						
						Instantiate (flyr, s4.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 5) {
						
						Instantiate (flyl, s5.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 6) {
						
						Instantiate (flyl, s6.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 7) {
						
						Instantiate (flyl, s7.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					else if (x == 8) {
						
						Instantiate (flyl, s8.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
					st=0;
				}


			} 

			//Medium state
			else if (t > 30 && t <= 60) {
					// Medium band, t above 30 up to 60: interval 0.4 s.
					if (st >= 0.4f) { //interval = x SEKUNDEN 
						int x = Random.Range (1, 9);
						if (x == 1) {
						
						Instantiate (flyr, s1.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 2) {
						
						Instantiate (flyr, s2.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 3) {
						
						Instantiate (flyr, s3.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 4) {
						
						Instantiate (flyr, s4.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 5) {
						
						Instantiate (flyl, s5.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 6) {
						
						Instantiate (flyl, s6.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 7) {
						
						Instantiate (flyl, s7.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						} 
						else if (x == 8) {
						
						Instantiate (flyl, s8.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
						}
					st=0;
				}

			} 

			//Difficult state
			else {
				// Every t above 60 lands here with the shortest interval, 0.3 s, for the rest of
				// the run.
				if (st >= 0.3f) { //interval = x SEKUNDEN 
					int x = Random.Range (1, 9);
					if (x == 1) {
						
						Instantiate (flyr, s1.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 2) {
						
						Instantiate (flyr, s2.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 3) {
						
						Instantiate (flyr, s3.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 4) {
						
						Instantiate (flyr, s4.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 5) {
						
						Instantiate (flyl, s5.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 6) {
						
						Instantiate (flyl, s6.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 7) {
						
						Instantiate (flyl, s7.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					} 
					else if (x == 8) {
						
						Instantiate (flyl, s8.GetComponent<Transform>().position, GetComponent<Transform>().rotation);
					}
						st=0;
				}

			}

		}
	}

}
