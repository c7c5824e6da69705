/*
 * Unity UI handler whose public methods forward button actions to other components: scoring and
 * restarts go to ManageScript, leaderboards and achievements to playServiceScript, and ads to
 * AdsManager. On Start it registers itself as the static Instance and submits the stored total
 * kill count to the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour {
	/// <summary>
	/// Assigned only in Start, so it is null for any code that reads it earlier.
	/// </summary>
	public static UIScript Instance { get; private set; }
	[SerializeField] private Text pointsTxt;

	// Use this for initialization
	void Start () {
        Instance = this;
        // GetInt returns 0 when the key was never saved, so a first run submits zero.
        playServiceScript.AddScoreToLeaderboard(GPGSIds.leaderboard_maximum_kill, PlayerPrefs.GetInt("TotalKilledbullNumber"));
    }

    public void GetPoint()
	{
		ManageScript.Instance.IncrementCounter();
	}

	public void Restart()
	{
		ManageScript.Instance.RestartGame();
	}

    public void Increment()
    {
        // Adds five steps of progress rather than completing the achievement.
        playServiceScript.IncrementAchievement(GPGSIds.achievement_10_bull_killed, 5);
    }

    public void Unlock()
    {
        playServiceScript.UnlockAchievement(GPGSIds.achievement_10_bull_killed);
    }

    public void ShowAchievements()
    {
        playServiceScript.ShowAchievementsUI();
    }

    public void ShowLeaderboards()
    {
        playServiceScript.ShowLeaderboardsUI();
    }

    public void UpdatePointsText()
	{
		// The label changes only when this is called, and it reads the static Counter rather than
		// going through ManageScript.Instance.
		pointsTxt.text = ManageScript.Counter.ToString();
	}

    public void TempBannerAds()
    {
        AdsManager.instance.Show_Banner();
    }

    public void TempIntersitialAds()
    {
        AdsManager.instance.ShowInterstitial();
    }

    public void TempRemoveAds()
    {
        AdsManager.instance.Hide_banner();
    }
}
