/*
 * Starts the Unity Ads service when the object starts, and plays the "video" placement when asked.
 * A callback logs how each showing ended.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Initializing the ads
    /// </summary>
    private void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }

    /// <summary>
    /// Displaying the ad
    /// </summary>
    public void ShowAd()
    {
        // Checking if the ad is ready
        if (Advertisement.IsReady("video"))
        {
            ShowOptions showOptions = new ShowOptions();
            // HandleResult runs once the ad closes. If the placement is not ready, ShowAd does
            // nothing and no callback fires.
            showOptions.resultCallback = HandleResult;
            Advertisement.Show("video", showOptions);
        }
    }

    private void HandleResult(ShowResult result)
    {
        // Each outcome only writes a log line. No reward or state change follows.
        switch(result)
        {
            case ShowResult.Finished:
                Debug.Log("Finished");
                break;
            case ShowResult.Skipped:
                Debug.Log("Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Failed");
                break;
        }
    }

    private void Update()
    {
        
    }
}
