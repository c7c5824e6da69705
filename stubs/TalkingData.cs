// Stand-in for the TalkingData analytics SDK: a small local replacement that records the session,
// the device id and the account in the log instead of sending them.
using System;
using UnityEngine;

public static class TalkingDataGA
{
    static readonly string deviceId = Guid.NewGuid().ToString("N");

    public static void OnStart(string appId, string channelId) { Debug.Log("TalkingData session start " + appId + " " + channelId); }

    public static string GetDeviceId() { return deviceId; }

    public static void OnEnd() { Debug.Log("TalkingData session end"); }
}

public class TDGAAccount
{
    TDGAAccount() { }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData account " + accountId);
        return new TDGAAccount();
    }
}
