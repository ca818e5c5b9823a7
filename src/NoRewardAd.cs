/*
 * Shows a video ad once live has sat at -5 for half a second and the saved AdCount is zero or
 * less.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class NoRewardAd : MonoBehaviour
{          
       public static int adcount = 3;
	void Start ()
	{
		
		adcount = PlayerPrefs.GetInt ("AdCount");
	}
	
	float adtime = 0.5f;

	void Update ()
	{
		adtime -= Time.deltaTime;
			
		
		if (LiveUndPunkte.live == -5)
		{
			
			if (adtime <= 0 && adcount <= 0)
			{
				Advertisement.Show("video");
				// Moving live off -5 keeps the ad from being shown again on the next frame.
				LiveUndPunkte.live = -6;
				adcount = 3;
				PlayerPrefs.SetInt("AdCount",adcount);
			}
        }
      	else {

			adtime = 0.5f;
      	}
	}

}
