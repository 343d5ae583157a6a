using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads: the "video" placement between screens, and the "rewardedVideo" that pays coins.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager instence;
    public string GameId;

    void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }
    public void InitialAds()
    {
        Advertisement.Initialize(GameId);
    }
    public void ShowUnityAd()
    {
        Advertisement.Show("video");
    }
    public void ShowRewardedVideoUnity()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }
    void HandleShowResult(ShowResult result)
    {
        // RCCCarChange.AddCoin saves Ads as 0 just before it asks for the video.
        if (result == ShowResult.Finished && PlayerPrefs.GetInt("Ads") == 0)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);
        }
    }
}
