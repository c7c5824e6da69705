// Stand-in for the Google Play Games plug-in: the service is not rebuilt; each call is logged
// with its id and value and the callback is answered true.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Debug.Log("PlayGames.IncrementAchievement " + achievementID + " " + steps);
            callback?.Invoke(true);
        }
    }
}
