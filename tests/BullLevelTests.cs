/*
 * Plays the bull level and checks its rules: how a movement value chooses walk, run or idle, the
 * sixty-second countdown and its payout, attacks and head hits on cars and people, the player's
 * death, the pause menu and a waypoint walker. Every test loads the scene with Open, so each Start
 * has already run. Tests then set fields, call handlers directly or send physics messages by name
 * with SendMessage, and advance time with Host.Step or Host.Run. Results are read from
 * PlayerPrefs, UI texts, animation and sound state and the host's log.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class BullLevelTests : GameTest
{
    /// <summary>
    /// Speed multiplier of the player's character; the movement test expects 1.5 while walking and
    /// 3 while running.
    /// </summary>
    static float Multiplier() { return Find("Player").GetComponent<ThirdPersonCharacter>().m_MoveSpeedMultiplier; }

    [Fact]
    public void MovementValuePicksWalkRunOrIdleWithTheirSpeedAndSound()
    {
        // Set before loading, so the level starts with 40 banked; with TotalSum later set to 2,
        // the cash label is expected to read 42.
        PlayerPrefs.SetInt("MoneyCurrent", 40);
        Open(Scenes.Bull);
        AnimController bull = AnimController.instance;
        Animation clips = bull.GetComponent<Animation>();
        AudioSource sound = bull.GetComponent<AudioSource>();

        bull.movementValue = 0.85f;
        // One 0.02 s frame is enough for the bull to act on a new movement value.
        Host.Step(0.02f);
        Assert.True(clips.IsPlaying("Walk") && bull.isMoving);
        Assert.Equal(1.5f, Multiplier());

        bull.movementValue = 1.2f;
        Host.Step(0.02f);
        Assert.True(clips.IsPlaying("Run"));
        Assert.Equal(3f, Multiplier());
        Assert.True(sound.isPlaying && sound.clip == bull.runclip);

        // 1.3 lies above the running value 1.2 and is expected to stop the bull: no movement, no
        // sound and no run clip.
        bull.movementValue = 1.3f;
        Host.Step(0.02f);
        Assert.False(bull.isMoving || sound.isPlaying || clips.IsPlaying("Run"));
        PlayerPrefs.SetInt("TotalSum", 2);
        Host.Step(0.02f);
        Assert.Equal("42", bull.TotalCash.text);
    }

    [Fact]
    public void CountdownEndsTheLevelAfterSixtySecondsAndBanksTheEarnings()
    {
        PlayerPrefs.SetInt("MoneyCurrent", 100);
        Open(Scenes.Bull);
        AnimController bull = AnimController.instance;
        // After the first second the countdown reads 0 minutes and 59 seconds.
        Host.Run(1f, 0.25f);
        Assert.Equal("0", bull.Min.text);
        Assert.Equal("59", bull.Sec.text);
        PlayerPrefs.SetInt("TotalSum", 300);
        // At 59.5 seconds the level is still running; the next second crosses 60 and opens the
        // complete panel.
        Host.Run(58.5f, 0.25f);
        Assert.False(Find("CompletePanel").activeSelf);
        Host.Run(1f, 0.25f);
        Assert.True(Find("CompletePanel").activeSelf);
        Assert.Equal("300", Find("CashGot").GetComponent<Text>().text);
        // The 300 earned in the level are added to the 100 set before loading, giving 400.
        Assert.Equal(400, PlayerPrefs.GetInt("MoneyCurrent"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Logged("showInterstitialAd(126149)") && Logged("Admob_With_Analytics.destroy_banner"));
        // Five more seconds still leave 400, so the earnings are banked only once.
        Host.Run(5f);
        Assert.Equal(400, PlayerPrefs.GetInt("MoneyCurrent"));
    }

    [Fact]
    public void AttackOnACarInReachTakes50AndTheWreckPays200()
    {
        Open(Scenes.Bull);
        AnimController bull = AnimController.instance;
        GameObject car = Find("Car");
        // Staying inside the bull's trigger makes the car the attack target.
        bull.gameObject.SendMessage("OnTriggerStay", car.GetComponent<Collider>());
        bull.OnAttackDown();
        Assert.Equal(50, car.GetComponent<CarHealth>().m_HealthOfCar);
        Assert.True(bull.hit && bull.Sound.isPlaying && bull.Sound.clip == bull.Attackclip);
        // A second attack while the first hit lasts does no further damage.
        bull.OnAttackDown();
        Assert.Equal(50, car.GetComponent<CarHealth>().m_HealthOfCar);

        // After 1.6 s the hit is over, so the next attack takes the car's last 50.
        Host.Run(1.6f);
        Assert.False(bull.hit);
        bull.OnAttackDown();
        Assert.Equal(0, car.GetComponent<CarHealth>().m_HealthOfCar);
        Assert.True(Find("CarPopup").activeSelf && bull.RewardAnim.GetBool("Cash"));
        // The popup shows 80 at once, while TotalSum only reaches 200 after 1.1 s.
        Assert.Equal("80", Find("RewardText").GetComponent<Text>().text);
        Host.Run(1.1f);
        Assert.Equal(200, PlayerPrefs.GetInt("TotalSum"));
        Assert.False(bull.RewardAnim.GetBool("Cash"));

        // Attacking the wreck again pays nothing more: TotalSum stays 200.
        Host.Run(1.6f);
        bull.OnAttackDown();
        Host.Run(1.1f);
        Assert.Equal(200, PlayerPrefs.GetInt("TotalSum"));
    }

    [Fact]
    public void HeadPushesACarOnlyWhileAHitLastsAndLeavingReachClearsTheTarget()
    {
        Open(Scenes.Bull);
        AnimController bull = AnimController.instance;
        GameObject car = Find("Car");
        var head = new Collision(Find("Head").GetComponent<Collider>());
        car.SendMessage("OnCollisionEnter", head);
        // Without an ongoing hit, the head's contact does not push the car.
        Assert.Equal(0f, car.GetComponent<Rigidbody>().velocity.z);

        bull.gameObject.SendMessage("OnTriggerStay", car.GetComponent<Collider>());
        bull.OnAttackDown();
        car.SendMessage("OnCollisionEnter", head);
        // During a hit the same contact gives the car a forward velocity of 10, compared to three
        // decimals.
        Assert.Equal(10f, car.GetComponent<Rigidbody>().velocity.z, 3);

        Host.Run(1.6f);
        // Leaving the trigger clears the target, so the attack that follows leaves the car at 50.
        bull.gameObject.SendMessage("OnTriggerExit", car.GetComponent<Collider>());
        bull.OnAttackDown();
        Assert.Null(bull.ObjectToAttack);
        Assert.Equal(50, car.GetComponent<CarHealth>().m_HealthOfCar);
    }

    [Fact]
    public void PersonKnockedByTheHeadLosesItsAiAndPays50()
    {
        Open(Scenes.Bull);
        GameObject person = Find("Person");
        // A single head contact knocks the person down; the reward text shows 20 at once, and
        // TotalSum gets 50 only after 1.1 s.
        person.SendMessage("OnCollisionEnter", new Collision(Find("Head").GetComponent<Collider>()));
        Assert.Null(person.GetComponent<Collider>());
        Assert.Null(person.GetComponent<NavMeshAgent>());
        Assert.Null(person.GetComponent<EnemyMover>());
        Assert.False(person.GetComponent<CarHealth>().enabled);
        Assert.True(person.GetComponent<Animator>().GetBool("Death"));
        Assert.Equal("20", Find("RewardText").GetComponent<Text>().text);
        Host.Run(1.1f);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalSum"));
    }

    [Fact]
    public void PlayerDeathPlaysTheClipOnceAndTakesControlAway()
    {
        Open(Scenes.Bull);
        AnimController bull = AnimController.instance;
        // The first death plays its clip and disables the player's control.
        bull.Death();
        Assert.True(bull.GetComponent<Animation>().IsPlaying("Death"));
        Assert.False(Find("Player").GetComponent<ThirdPersonUserControl>().enabled);
        // With the clip stopped, a second death and an attack are expected to play nothing, so
        // both are ignored once the player is dead.
        bull.GetComponent<Animation>().Stop();
        bull.Death();
        bull.OnAttackDown();
        Assert.False(bull.GetComponent<Animation>().IsPlaying("Death") || bull.GetComponent<Animation>().IsPlaying("Attack"));
    }

    [Fact]
    public void PauseFreezesTheCountdownAndHomeRetryAndRateWork()
    {
        Open(Scenes.Bull);
        // Escape is held for one frame and released in the next; the panel is checked after the
        // release.
        Host.SetKey(KeyCode.Escape, true);
        Host.Step(0.02f);
        Host.SetKey(KeyCode.Escape, false);
        Host.Step(0.02f);
        Assert.True(Find("PausePanel").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Logged("showInterstitialAd(126147)"));
        // With time scale 0, three seconds leave the seconds label empty, so the countdown has not
        // written to it.
        Host.Run(3f);
        Assert.Equal("", AnimController.instance.Sec.text);

        // PauseButtonFuntion toggles the pause: called here, it hides the panel and restores time
        // scale 1.
        CanvasControl.Instance.PauseButtonFuntion();
        Assert.False(Find("PausePanel").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        CanvasControl.Instance.RateUsFun();
        Assert.True(Logged("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.game"));

        CanvasControl.Instance.PauseButtonFuntion();
        // Retry from a paused game: after two frames the bull scene must be loaded again, running
        // and unpaused.
        CanvasControl.Instance.RetryFun();
        Host.Step(0.02f);
        Host.Step(0.02f);
        Assert.Equal(Scenes.Bull, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Find("PausePanel").activeSelf);
        // One frame after HomeButnFun, the menu scene is active.
        CanvasControl.Instance.HomeButnFun();
        Host.Step(0.02f);
        Assert.Equal(Scenes.Menu, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WalkerGoesRoundTheWaypointsAndMayStartAtAnyOfThem()
    {
        Open(Scenes.Bull);
        var walker = Find("Boy").GetComponent<NavMeshSetForBoy>();
        var visited = new List<int>();
        // Forty seconds in 0.1 s frames; each change of currentPoint is recorded once.
        for (int i = 0; i < 400; i++)
        {
            Host.Step(0.1f);
            if (visited.Count == 0 || visited[visited.Count - 1] != walker.currentPoint) visited.Add(walker.currentPoint);
        }
        // Every change must move to the next of three waypoints, wrapping from 2 back to 0, and
        // there must be more than four changes.
        for (int i = 1; i < visited.Count; i++) Assert.Equal((visited[i - 1] + 1) % 3, visited[i]);
        Assert.True(visited.Count > 4);

        var walkers = new List<NavMeshSetForBoy>();
        // Sixty extra walkers share the scene walker's targetPoint, so after one frame at least
        // one of them is expected to have started at waypoint 2.
        for (int i = 0; i < 60; i++)
        {
            var far = new GameObject("Walker" + i);
            far.transform.position = new Vector3(1000, 0, 0);
            far.AddComponent<NavMeshAgent>();
            walkers.Add(far.AddComponent<NavMeshSetForBoy>());
            walkers[i].targetPoint = walker.targetPoint;
        }
        Host.Step(0.1f);
        Assert.Contains(walkers, w => w.currentPoint == 2);
    }
}
