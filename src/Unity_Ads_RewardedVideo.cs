/*
 * Shows the Unity Ads "rewardedVideo" placement when it is ready and handles the result callback.
 * A reward goes to the linked CurrentCash only when the video finishes; skipped or failed views
 * are logged and give no reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Unity_Ads_RewardedVideo : MonoBehaviour {
    public CurrentCash rewarding_Object;
    //Use Rewared Button on Any button Click.......
    public void Show_RewardedVideo_Unity(){
        Debug.Log("showCal");
        var options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
        // If the placement is not ready, nothing is shown and the callback never runs.
        if (Advertisement.IsReady ("rewardedVideo")) {
            Advertisement.Show ("rewardedVideo", options);
        }
    }
    public void AdCallbackhandler(ShowResult result) {
        Debug.Log("callback");
        switch (result)
        {
        case ShowResult.Finished:
            Debug.Log ("Ad Finished. Rewarding player...");
            // With no CurrentCash assigned, a finished video grants nothing.
            if(rewarding_Object){
                rewarding_Object.Rewarding_Player(true);
            }
            break;
        case ShowResult.Skipped:
            Debug.Log ("Ad skipped. Son, I am dissapointed in you");
            break;
        case ShowResult.Failed:
            Debug.Log ("I swear this has never happened to me before");
            break;
        }
    }
}
