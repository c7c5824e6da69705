// Stand-in for the Unity engine's Social API over the play-services sign-in. The service is not
// rebuilt: every call is logged with its id and value, and each callback is answered true.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public string id { get { return "local-player"; } }

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social.Authenticate");
                callback?.Invoke(true);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
            callback?.Invoke(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Social.ReportScore " + board + " " + score);
            callback?.Invoke(true);
        }

        public static void ShowAchievementsUI() { Debug.Log("Social.ShowAchievementsUI"); }

        public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI"); }
    }
}
