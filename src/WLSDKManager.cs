/*
 * Bridges Unity to an Android ad proxy class. Each Show method stores the caller's callback for
 * its ad kind and calls a static Java method. The Java side reports back by calling OnJavaCallback
 * with a JSON string. That string is parsed into a Message, whose function picks the event and
 * whose callbackObj picks which stored callback receives it. Pressing Escape on Android asks the
 * Java side to exit the game. Only the most recently registered callback of each kind is kept.
 */
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WLSDKManager : MonoBehaviour
{

    /// <summary>
    /// Each Awake overwrites this, so the instance that woke last wins.
    /// </summary>
    private static WLSDKManager _instance;

    public static WLSDKManager Instance
    {
        get { return _instance; }
    }
    public AndroidJavaClass wlsdkmanagerCls;
    /// <summary>
    /// One callback per ad kind, chosen by Message.callbackObj in OnJavaCallback.
    /// </summary>
    private IAdCallback onBannerCallback;
    private IAdCallback onInterstitialCallback;
    private IAdCallback onRewardCallback;
    public int AdType;

    private WLSDKManager() { }

    private void Awake()
    {
        _instance = this;

        wlsdkmanagerCls = new AndroidJavaClass("com.iwolong.ads.unity.PolyProxy");
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            //退出逻辑写在这个方法里面
            GameQuit();
        }
    }
    Message message;
    /// <summary>
    /// Receives JSON from the Java side; for example, {"function":"onAdFailed","callbackObj":1,...}
    /// goes to the interstitial callback's OnAdFailed. An unknown function or callbackObj value,
    /// and "onReward", does nothing.
    /// </summary>
    public void OnJavaCallback(string msg)
    {

        message = JsonMapper.ToObject<Message>(msg);
        int callbackObj = message.callbackObj;
        string position = message.position;
        string function = message.function;
        string msgInfo = message.message;
        switch (function)
        {
            case "onAdFailed":
                // 0 is banner, 1 is interstitial and 2 is reward, matching the three stored
                // callback fields.
                switch (callbackObj)
                {
                    case 0:
                        // The null check skips events that arrive before a Show call has
                        // registered a callback.
                        if (onBannerCallback != null)
                        {
                            onBannerCallback.OnAdFailed(position, msgInfo);
                        }
                        break;
                    case 1:
                        if (onInterstitialCallback != null)
                        {
                            onInterstitialCallback.OnAdFailed(position, msgInfo);
                        }
                        break;
                    case 2:
                        if (onRewardCallback != null)
                        {
                            onRewardCallback.OnAdFailed(position, msgInfo);
                        }
                        break;
                }

                break;
            case "onReward":
                break;
            case "onAdSuccess":
                switch (callbackObj)
                {
                    case 0:
                        if (onBannerCallback != null)
                        {
                            onBannerCallback.OnAdSuccess(position, msgInfo);
                        }
                        break;
                    case 1:
                        if (onInterstitialCallback != null)
                        {
                            onInterstitialCallback.OnAdSuccess(position, msgInfo);
                        }
                        break;
                    case 2:
                        if (onRewardCallback != null)
                        {
                            onRewardCallback.OnAdSuccess(position, msgInfo);
                        }
                        break;
                }
                break;


        }
    }


    public void ShowBanner(string position, IAdCallback cb)
    {
        // Replaces any earlier banner callback, so all later banner events go to this one.
        onBannerCallback = cb;
        if (wlsdkmanagerCls != null)
        {
            wlsdkmanagerCls.CallStatic("showBannerAd", position);
        }
    }

    public void ShowInterstitial(string position, IAdCallback cb)
    {
        onInterstitialCallback = cb;
        if (wlsdkmanagerCls != null)
        {
            wlsdkmanagerCls.CallStatic("showInterstitialAd", position);
        }
    }

    public void ShowReward(string position, IAdCallback cb)
    {
        onRewardCallback = cb;
        if (wlsdkmanagerCls != null)
        {
            wlsdkmanagerCls.CallStatic("showRewardAd", position);

            Debug.Log("calllllll");
        }
    }



    public void GameQuit()
    {
        wlsdkmanagerCls.CallStatic("exitGame");
	  
    }


    void OnDestroy()
    {
    }

    void OnApplicationQuit()
    {
    }


    /// <summary>
    /// Target type for JsonMapper; its public field names must match the JSON keys sent from Java.
    /// </summary>
    public class Message
    {

        public string function;
        public string message;
        public string position;
        public int callbackObj;
    }

}
