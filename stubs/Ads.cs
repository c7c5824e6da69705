// Stand-ins for the two ad plug-ins: no ads are shown; each instance is set in Awake and each
// call is logged.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

    void Awake() { instance = this; }

    public void Show_Banner() { Debug.Log("AdsManager.Show_Banner"); }

    public void ShowInterstitial() { Debug.Log("AdsManager.ShowInterstitial"); }

    public void Hide_banner() { Debug.Log("AdsManager.Hide_banner"); }
}

public class Admob_With_Analytics : MonoBehaviour
{
    public static Admob_With_Analytics instance;

    void Awake() { instance = this; }

    public void destroy_banner() { Debug.Log("Admob_With_Analytics.destroy_banner"); }
}
