/*
 * Forwards ad requests to WLSDKManager.Instance. Only RewardAd passes itself as the callback;
 * banner and interstitial pass null, so only rewarded ads come back to OnAdSuccess or OnAdFailed.
 * Awake stores the instance that other code reaches statically.
 */
using UnityEngine;

/// <summary>
/// The game's ads, shown through WLSDKManager. A rewarded ad's success pays the ad reward.
/// </summary>
public class AdManagero : MonoBehaviour, IAdCallback
{
    public static AdManagero instance;

    const string BANNER_AD_PLACEMENT_ID = "BANNER_AD_PLACEMENT_ID";

    void Awake()
    {
        instance = this;
    }

    public static void CallBanner()
    {
        WLSDKManager.Instance.ShowBanner(BANNER_AD_PLACEMENT_ID, null);
    }

    public void FullRewardAd(string position)
    {
        WLSDKManager.Instance.ShowInterstitial(position, null);
    }

    public void RewardAd(string position)
    {
        WLSDKManager.Instance.ShowReward(position, this);
    }

    public void GameQuit()
    {
        WLSDKManager.Instance.GameQuit();
    }

    /// <summary>
    /// Position and message are ignored: every rewarded success pays the same Purchaser reward.
    /// </summary>
    public void OnAdSuccess(string position, string message)
    {
        Purchaser.instance.admobreward();
    }

    public void OnAdFailed(string position, string message)
    {
        Debug.Log("Ad failed at " + position + ": " + message);
    }
}
