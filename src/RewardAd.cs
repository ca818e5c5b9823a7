/*
 * Shows a rewarded video ad on start if one is ready and reports the outcome on this object's
 * TextMesh.
 */
using UnityEngine;
using UnityEngine.Advertisements;


   public class RewardAd : MonoBehaviour
{
   
    void Start(){

        // If no ad is ready, nothing is shown and the text is left unchanged.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
           Advertisement.Show("rewardedVideo", options);
        }
        
    }
    
    void Update(){
		
		
    }
    
    private void HandleShowResult (ShowResult result)
{

    switch (result)
    {
        case ShowResult.Finished:

                        // Only a finished view grants 100 FlyCoins, saved at once as a float;
                        // skipped and failed views show the same error text.
                        LiveUndPunkte.flycoins += 100;
                        PlayerPrefs.SetFloat("FlyCoins", LiveUndPunkte.flycoins);
            GetComponent<TextMesh>().text = "You get 100 \r\n FlyCoins!";
            break;
        case ShowResult.Skipped:
            GetComponent<TextMesh>().text = "Error! Please try \r\n again later!";
            break;
        case ShowResult.Failed:
            GetComponent<TextMesh>().text = "Error! Please try \r\n again later!";
            break;

    }
}

}
