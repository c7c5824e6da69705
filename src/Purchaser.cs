/*
 * Holds store product ids and sends shop buttons to Billing.Purchase by id. The purchase result is
 * only logged, so the purchase buttons change no balance here. offer1Fun plays a reward ad instead
 * of buying, and admobreward adds 1000 coins to MoneyCurrent. The initialization and restore hooks
 * have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour {
    public static string kProductIDConsumable = "consumable";
    public static string kProduct_RemoveAds = "sku_unlock";
    public static string kProductIDSubscription = "subscription";
    public static string offer1Id = "offer1_unlock";
    public static string offer2Id = "offer2_unlock";
    public static string offer3Id = "offer3_unlock";
    public static string offer4Id = "offer4_unlock";
    public static string offer5Id = "offer5_unlock";
    public static string offer6Id = "offer6_unlock";

    // Subscription product ID for Google Play Store
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// Assigned in Awake so that ad callbacks and UI can reach this object.
    /// </summary>
    public static Purchaser instance { get; set; }

    public Text totalCashText;
    // Use this for initialization
    void Awake() {
        instance = this;
    }

    void Start() {
    }

    public void InitializePurchasing() {

    }

    public void BuyConsumable() {
        BuyProductID(kProductIDConsumable);
    }

    public void RemoveAds() {
        BuyProductID(kProduct_RemoveAds);
    }

    /// <summary>
    /// Reads MoneyCurrent (0 when unset), adds 1000 and saves it. It then reads the value back for
    /// the cash label and shows a toast with the amount.
    /// </summary>
    public void admobreward() {
        int money = PlayerPrefs.GetInt("MoneyCurrent");
        money += 1000;
        PlayerPrefs.SetInt("MoneyCurrent", money);
        totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
        GameTools.AndroidToast("1000");
    }



    public void offer1Fun() {
        // Unlike the other offers, this one does not use offer1Id and requests a reward ad through
        // AdManagero.
        AdManagero.instance.RewardAd("REWARD_AD_PLACEMENT_ID");
    }

    public void offer2Fun() {
        BuyProductID(offer2Id);
    }

    public void offer3Fun() {
        BuyProductID(offer3Id);
    }

    public void offer4Fun() {
        BuyProductID(offer4Id);
    }

    public void offer5Fun() {
        BuyProductID(offer5Id);
    }


    public void offer6Fun() {
        BuyProductID(offer6Id);
    }


    public void BuySubscription() {
        BuyProductID(kProductIDSubscription);
    }

    void BuyProductID(string productId) {
        // The bool only chooses the log text. Neither the paid nor the unpaid result grants
        // anything.
        bool paid = Billing.Purchase(productId);
        Debug.Log("BuyProductID " + productId + (paid ? ": paid" : ": unpaid, nothing granted"));
    }


    public void RestorePurchases() {
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
           Application.platform == RuntimePlatform.OSXPlayer) {
        }
    }

    public void OnInitialized() {
    }


    public void OnInitializeFailed() {
    }
}
