/*
 * Signs the local user into Google Play Games at start and offers static helpers that report
 * achievements and leaderboard scores or open the built-in screens through Unity's Social API.
 * Awake stores the first instance in m_Instance, and later instances leave it unchanged. The
 * report helpers all pass the shared reportCallback.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class playServiceScript : MonoBehaviour
{
    public static playServiceScript m_Instance;
    string Status;
    void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this;
            
            
        }
    }
    void Start()
    {
        SignIn();
    }

    void SignIn()
    {

        // The sign-in result is only logged, and nothing retries it.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Sign-in Successfull By Google Play Games");

            }
            else
            {
                Debug.LogError("Sign-in Failed By Google Play Games");
            }
        });
    }
    static System.Action<bool> reportCallback;


    public static void UnlockAchievement(string id)
    {
        // 100.0 is a percentage of completion, so this call unlocks the achievement fully.
        Social.ReportProgress(id, 100.0, reportCallback);
    }

    public static void IncrementAchievement(string id, int stepsToIncrement)
    {
        // Incremental achievements take a step count instead of a percentage, so this call goes to
        // PlayGamesPlatform directly.
        PlayGamesPlatform.Instance.IncrementAchievement(id, stepsToIncrement, reportCallback);
    }

    //shows the achievements UI
    public static void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score){
        Social.ReportScore(score, leaderboardId, reportCallback);
    }

    public static void ShowLeaderboardsUI()
    {
        Social.ShowLeaderboardUI();
    }
    public void ShowCutomMadeLeaderBoard()
    {
        
    }
    internal void LoadUsersAndDisplay()
    {
    }
    /// <summary>
    /// Linear search by id that returns the first matching profile, or null when the array is empty
    /// or no profile matches.
    /// </summary>
    IUserProfile FindUser(IUserProfile[] users, string userid)
    {
        foreach (IUserProfile item in users)
        {
            if (item.id == userid)
                return item;
        }
        return null;
    }
}
