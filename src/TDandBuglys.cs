/*
 * Starts TalkingData analytics and the Bugly crash reporter when this component starts, and ends
 * the TalkingData session when it is destroyed.
 */
using UnityEngine;

public class TDandBuglys : MonoBehaviour
{
    private TDGAAccount account;

    private const string BuglyAppIDForAndroid = "YOUR_BUGLY_APP_ID";

    // Use this for initialization
    void Start()
    {
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "UC");

        // Registers the account under the device ID that TalkingData reports, so sessions are
        // tracked per device.
        account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());

        BuglyAgent.PrintLog(LogSeverity.LogInfo, "公牛狙击手");

        InitBuglySDK();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
        }
        if (!Input.GetKeyDown(KeyCode.Escape) && Input.GetKeyDown(KeyCode.Home))
        {
           
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }
    /// <summary>
    /// Closes the TalkingData session opened in Start, so analytics stop with this object.
    /// </summary>
    void OnDestroy()
    {
        TalkingDataGA.OnEnd();

        Debug.Log("onDestroy");
    }

    private void InitBuglySDK()
    {
        BuglyAgent.ConfigDebugMode(true);


            BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);

        BuglyAgent.EnableExceptionHandler();

        BuglyAgent.PrintLog(LogSeverity.LogInfo, "Init the bugly sdk");
    }
}
