/*
 * Runs two coin rewards, both kept in PlayerPrefs. The tiered reward, unlockReward, grants coins
 * once the days since the sysString timestamp reach the threshold for the current totalRewardGet
 * tier; it then raises the tier and stamps sysString again. The daily reward, DailyReWard and
 * DailyRewardFunction, pays out the slot at RewardCion once 24 hours have passed since
 * GameDateTime, then moves the highlight. Awake restores the highlighted icon, and Start seeds
 * sysString on first launch, shows the balance and runs the tiered checks. Every grant adds to
 * MoneyCurrent and redraws totalCashText from the saved value.
 */
using System;
using UnityEngine;
using System.Timers;
using UnityEngine.UI;

public class TimeRewardTest : MonoBehaviour
{
    public Text totalCashText;
    /// <summary>
    /// Assigned in Awake and overwritten by each new instance.
    /// </summary>
    public static TimeRewardTest instance;
    private DateTime currentDate;
    private DateTime oldDate;
    /// <summary>
    /// Fractional days since the last tiered grant, or since first launch.
    /// </summary>
    private Double result;
    /// <summary>
    /// Indexed by RewardCion, 0 to 7. Claiming slot 6 activates index 7, so the array needs eight
    /// entries. rewardPanelFunc also indexes it by tier.
    /// </summary>
    public GameObject[] rewardIcon;
    public GameObject[] rewardIconAgian;
    /// <summary>
    /// Holds the same amounts DailyReWard grants for slots 0 to 7.
    /// </summary>
    public int[] DailyRewardIcon = new int[] { 200, 240, 300, 360, 400, 450, 520, 600 };
    /// <summary>
    /// Captured once in Awake. Claims call RewardOnCooldown directly rather than reading this.
    /// </summary>
    private bool RewardTimeGet;
    /// <summary>
    /// 24 hours in milliseconds: 24 × 3600 × 1000.
    /// </summary>
    private const long RewardDailyTime = 86400000;
    /// <summary>
    /// Toast texts; each matches the coins its DailyReWard case adds.
    /// </summary>
    private const string DailyRewardDay1 = "200";
    private const string DailyRewardDay2 = "240";
    private const string DailyRewardDay3 = "300";
    private const string DailyRewardDay4 = "360";
    private const string DailyRewardDay5 = "400";
    private const string DailyRewardDay6 = "450";
    private const string DailyRewardDay7 = "520";
    private const string DailyRewardDay8 = "600";
    /// <summary>
    /// Working copy of RewardCion during a claim.
    /// </summary>
    private int DailyNum;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        RewardTimeGet = RewardOnCooldown();
        // An unset RewardCion reads as 0 and leaves the default icon alone. Any other value hides
        // icon 0 and shows the icon at that index.
        int num = PlayerPrefs.GetInt("RewardCion", 0);
        if (num != 0)
        {
            rewardIcon[0].SetActive(false);
            rewardIcon[num].SetActive(true);
        }
    }

    void Start()
    {
        Debug.Log("##### " + PlayerPrefs.GetInt("MoneyCurrent"));
        // On first launch oneTimeTime reads 0. sysString is then stamped with now, which starts
        // the first one-day tier wait. Later launches keep the stored stamp.
        if (PlayerPrefs.GetInt("oneTimeTime") == 0)
        {
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("oneTimeTime", 1);
        }
        totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
        currentDate = System.DateTime.Now;
        // sysString holds DateTime.ToBinary as decimal text; it is parsed back to a long and then
        // to a DateTime.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
        oldDate = DateTime.FromBinary(temp);
        print("oldDate: " + oldDate);
        TimeSpan difference = currentDate.Subtract(oldDate);
        print("Difference: " + difference);

        // Fractional days since sysString. unlockReward computes it again, since each grant stamps
        // sysString.
        result = currentDate.Subtract(oldDate).TotalDays;
        // unlockReward runs once here, then rewardPanelFunc runs it once more for each tier
        // already reached.
        unlockReward();
        rewardPanelFunc();

    }

    void Update()
    {

    }

    public void rewardPanelFunc()
    {
        Debug.Log("ssss");
        // The bound re-reads totalRewardGet each pass. unlockReward can raise it, but a grant
        // restarts the wait, so one wait grants one tier: 6 days at tier 0 grant 600 only.
        for (int i = 0; i < PlayerPrefs.GetInt("totalRewardGet"); i++)
        {
            // With totalRewardGet at 3 this hides icons 0, 1 and 2 and calls unlockReward three
            // times. A grant restamps sysString, so result drops to about 0 and the later calls
            // grant nothing.
            rewardIcon[i].SetActive(false);
            unlockReward();
            Debug.Log(totalCashText.text);
        }
    }
    public void unlockReward()
    {
        // Recomputed from the stored stamp because an earlier call may have restamped it since
        // Start.
        result = DateTime.Now.Subtract(DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString")))).TotalDays;
        // Each tier waits a number of days counted from the previous grant, not from first launch.
        // The tiers are: 0 needs 1 day for 600, 1 needs 3 for 520, 2 needs 5 for 450, 3 needs 7
        // for 400, 4 needs 9 for 360, 5 needs 10 for 300, 6 needs 15 for 240, and 7 needs 18 for
        // 200.
        if (PlayerPrefs.GetInt("totalRewardGet") == 7)
        {
            // This is the last tier: once totalRewardGet is 8 no branch matches, and the tiered
            // rewards stop.
            if (result >= 18)
            {
                PlayerPrefs.SetInt("totalRewardGet", 8);
                // Restamping here restarts the wait for the next tier. Example: at tier 2, 5.5
                // days after the last grant, the tier becomes 3, 450 coins are added and the clock
                // resets.
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money8 = PlayerPrefs.GetInt("MoneyCurrent");
                money8 += 200;
                PlayerPrefs.SetInt("MoneyCurrent", money8);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }

        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 6)
        {
            if (result >= 15)
            {
                PlayerPrefs.SetInt("totalRewardGet", 7);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money7 = PlayerPrefs.GetInt("MoneyCurrent");
                money7 += 240;
                PlayerPrefs.SetInt("MoneyCurrent", money7);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 5)
        {
            if (result >= 10)
            {
                PlayerPrefs.SetInt("totalRewardGet", 6);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money6 = PlayerPrefs.GetInt("MoneyCurrent");
                money6 += 300;
                PlayerPrefs.SetInt("MoneyCurrent", money6);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 4)
        {
            if (result >= 9)
            {
                PlayerPrefs.SetInt("totalRewardGet", 5);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money5 = PlayerPrefs.GetInt("MoneyCurrent");
                money5 += 360;
                PlayerPrefs.SetInt("MoneyCurrent", money5);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 3)
        {
            if (result >= 7)
            {
                PlayerPrefs.SetInt("totalRewardGet", 4);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money4 = PlayerPrefs.GetInt("MoneyCurrent");
                money4 += 400;
                PlayerPrefs.SetInt("MoneyCurrent", money4);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 2)
        {
            if (result >= 5)
            {
                PlayerPrefs.SetInt("totalRewardGet", 3);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money3 = PlayerPrefs.GetInt("MoneyCurrent");
                money3 += 450;
                PlayerPrefs.SetInt("MoneyCurrent", money3);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 1)
        {
            if (result >= 3)
            {
                PlayerPrefs.SetInt("totalRewardGet", 2);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money2 = PlayerPrefs.GetInt("MoneyCurrent");
                money2 += 520;
                PlayerPrefs.SetInt("MoneyCurrent", money2);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 0)
        {
            // On a first install, launching at least a day later than the first run moves the tier
            // from 0 to 1 and grants 600.
            if (result >= 1)
            {
                PlayerPrefs.SetInt("totalRewardGet", 1);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int money = PlayerPrefs.GetInt("MoneyCurrent");
                money += 600;
                PlayerPrefs.SetInt("MoneyCurrent", money);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            }
        }
    }
    /// <summary>
    /// Num is the slot pressed. Each slot, 0 included, shows a toast instead while
    /// RewardOnCooldown is true, until a day has passed since the last claim. A paid claim hides a
    /// slot, enables an again-button, advances RewardCion, shows the next slot and stamps
    /// GameDateTime.
    /// </summary>
    public void DailyReWard(int Num)
    {
        // Each case checks the 24-hour cooldown first and grants nothing while it is active, only
        // showing a toast.
        switch (Num)
        {
            case 0:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                    break;
                }
                // Case 0 also serves the slot after a full cycle: a stored index of 7 is treated
                // as 0.
                DailyNum = PlayerPrefs.GetInt("RewardCion", 0);
                if (DailyNum == 7)
                {
                    DailyNum = 0;
                }
                // An unset MoneyCurrent reads as 100 here, so a first claim leaves 300.
                int newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                newCoins += 200;
                PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                // Case 0 and case 1 hide the icon at the stored index; cases 2 to 7 hide
                // rewardIcon[Num].
                rewardIcon[DailyNum].SetActive(false);
                GameTools.AndroidToast(DailyRewardDay1);
                rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                DailyNum += 1;
                rewardIcon[DailyNum].SetActive(true);
                PlayerPrefs.SetInt("RewardCion", DailyNum);
                // Stamps the claim time, which starts the next 24-hour cooldown.
                GameLoadTime();
                break;
            case 1:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    // newCoins is declared in case 0. All switch sections share one scope, so
                    // later cases assign and reuse that variable; removing its declaration from
                    // case 0 breaks them.
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 240;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    rewardIcon[DailyNum].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    DailyNum += 1;
                    rewardIcon[DailyNum].SetActive(true);
                    PlayerPrefs.SetInt("RewardCion", DailyNum);
                    GameTools.AndroidToast(DailyRewardDay2);
                    GameLoadTime();
                }
                break;
            case 2:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 300;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    rewardIcon[Num].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    DailyNum += 1;
                    rewardIcon[DailyNum].SetActive(true);
                    PlayerPrefs.SetInt("RewardCion", DailyNum);
                    GameTools.AndroidToast(DailyRewardDay3);
                    GameLoadTime();
                }
                break;
            case 3:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 360;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    rewardIcon[Num].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    DailyNum += 1;
                    rewardIcon[DailyNum].SetActive(true);
                    PlayerPrefs.SetInt("RewardCion", DailyNum);
                    GameTools.AndroidToast(DailyRewardDay4);
                    GameLoadTime();
                }
                break;
            case 4:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 400;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    rewardIcon[Num].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    DailyNum += 1;
                    rewardIcon[DailyNum].SetActive(true);
                    PlayerPrefs.SetInt("RewardCion", DailyNum);
                    GameTools.AndroidToast(DailyRewardDay5);
                    GameLoadTime();
                }
                break;
            case 5:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 450;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    rewardIcon[Num].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    DailyNum += 1;
                    rewardIcon[DailyNum].SetActive(true);
                    GameLoadTime();
                    PlayerPrefs.SetInt("RewardCion", DailyNum);
                    GameTools.AndroidToast(DailyRewardDay6);
                }
                break;
            case 6:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 520;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    rewardIcon[Num].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    DailyNum += 1;
                    rewardIcon[DailyNum].SetActive(true);
                    GameLoadTime();
                    PlayerPrefs.SetInt("RewardCion", DailyNum);
                    GameTools.AndroidToast(DailyRewardDay7);
                }
                break;
            case 7:
                if (RewardOnCooldown())
                {
                    GameTools.AndroidToastReward();
                }
                else
                {
                    DailyNum = PlayerPrefs.GetInt("RewardCion");
                    newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
                    newCoins += 600;
                    PlayerPrefs.SetInt("MoneyCurrent", newCoins);
                    totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
                    // The final slot highlights icon 0 again and resets RewardCion to 0 to restart
                    // the cycle, instead of advancing to index 8.
                    rewardIcon[Num].SetActive(false);
                    rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
                    GameLoadTime();
                    rewardIcon[0].SetActive(true);
                    PlayerPrefs.SetInt("RewardCion", 0);
                    GameTools.AndroidToast(DailyRewardDay8);
                }
                break;
        }
    }
    public void GameLoadTime()
    {
        // The stored value is a millisecond count from GameTools; RewardOnCooldown compares the
        // difference of two such counts with RewardDailyTime.
        long sysTime = GameTools.timeInMillis();
        // Stored as decimal text. RewardOnCooldown reads it back with long.Parse.
        PlayerPrefs.SetString("GameDateTime", sysTime + "");
    }

    public bool RewardOnCooldown()
    {
        long difference = 0;
        // With no saved claim the stored time reads as 0, so the difference equals the whole
        // current count.
        long sysTime = long.Parse(PlayerPrefs.GetString("GameDateTime", "0"));
        long currentSysTime = GameTools.timeInMillis();
        difference = currentSysTime - sysTime;
        // The long difference is passed to Mathf.Abs as a float, and its absolute value is
        // compared. Claiming at T and checking at T + 23 h gives 82,800,000 < 86,400,000, so the
        // reward is still on cooldown. A clock moved back a day or more also ends the cooldown.
        if (Mathf.Abs(difference) >= RewardDailyTime)
        {
            return false;
        }
        else
        {
            return true;
        }

    }
    public void RewardAgain()
    {
        GameTools.AndroidToastAgain();
    }
    public void RewardIconColse()
    {

    }
    /// <summary>
    /// Grants a flat 600 and shows the DailyRewardDay8 toast whatever Num is. It hides
    /// rewardIcon[Num] and highlights icon 0. RewardCion becomes 0 only when it was 7; any other
    /// value is saved back unchanged, not advanced.
    /// </summary>
    public void DailyRewardFunction(int Num)
    {
        if (RewardOnCooldown())
        {
            GameTools.AndroidToastReward();
        }
        else
        {
            DailyNum = PlayerPrefs.GetInt("RewardCion");
            int newCoins = PlayerPrefs.GetInt("MoneyCurrent", 100);
            newCoins += 600;
            GameTools.AndroidToast(DailyRewardDay8);
            PlayerPrefs.SetInt("MoneyCurrent", newCoins);
            totalCashText.text = PlayerPrefs.GetInt("MoneyCurrent").ToString();
            rewardIcon[Num].SetActive(false);
            rewardIconAgian[DailyNum].GetComponent<Button>().interactable = true;
            GameLoadTime();
            rewardIcon[0].SetActive(true);
            if (DailyNum == 7)
            {
                PlayerPrefs.SetInt("RewardCion", 0);
            }
            else
            {
                PlayerPrefs.SetInt("RewardCion", DailyNum);
            }
        }
    }
    public void GameAdTips()
    {
        GameTools.AndroidToastAdTips();
    }

}
