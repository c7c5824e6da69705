/*
 * Static helpers: a clock in Unix milliseconds and Android toasts, each shown through Unity's Java
 * bridge on the current activity. AndroidToast wraps the given text in a fixed message; the other
 * three toasts show fixed text.
 */
using System;
using UnityEngine;

public static class GameTools
{
    /// <summary>
    /// Current time in milliseconds since 1970.
    /// </summary>
    public static long timeInMillis()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public static void AndroidToast(string text)
    {
        ShowToast("恭喜获得" + text + "金币");
    }

    public static void AndroidToastReward()
    {
        ShowToast("今日奖励已领取，请明天再来");
    }

    public static void AndroidToastAgain()
    {
        ShowToast("该奖励已经领取过了");
    }

    public static void AndroidToastAdTips()
    {
        ShowToast("观看广告可获得更多金币");
    }

    static void ShowToast(string text)
    {
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        // Duration 0 is Toast.LENGTH_SHORT.
        new AndroidJavaClass("android.widget.Toast").CallStatic<AndroidJavaObject>("makeText", activity, text, 0).Call("show");
    }
}
