/*
 * Plays the hunting level and checks its waves, timer, spawner, enemy bites, enemy deaths and
 * gate. OpenHunting picks the level through the LevelId preference and can cut the spawner's
 * prefab pool down to one entry between loading and the first frame. Tests then drive the game
 * with Program.ShootStanding, with messages sent by name such as Attack and OnTriggerStay, and
 * with direct calls on GameManager, GuiManager, PlayerHealth and the enemies' Health_Manager,
 * while Host.Run advances time. Panels are read by their index in GuiManager's uiPanels.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class HuntingLevelTests : GameTest
{
    /// <summary>Loads the hunting level with the spawner's settings changed before its Start.</summary>
    static NewLevelBullGenerator1 OpenHunting(int levelId, int prefab = -1)
    {
        PlayerPrefs.SetInt("LevelId", levelId);
        Host.Load(Scenes.Hunting);
        NewLevelBullGenerator1 spawner = NewLevelBullGenerator1.instance;
        // Replaces orcsPoll with a one-element array, so every enemy spawned is of the chosen
        // prefab.
        if (prefab >= 0) spawner.orcsPoll = new[] { spawner.orcsPoll[prefab] };
        Host.Step(0.02f);
        // The tests that follow expect at least one spawned enemy after these two frames.
        Host.Step(0.02f);
        return spawner;
    }

    /// <summary>
    /// Spawned enemies hang under the spawner; GetChild throws when it has no child.
    /// </summary>
    static GameObject FirstEnemy() { return NewLevelBullGenerator1.instance.transform.GetChild(0).gameObject; }

    /// <summary>
    /// The tests read index 10 after a game over, 11 after the level is complete and 15 for the
    /// revive panel.
    /// </summary>
    static bool PanelShown(int index) { return GuiManager.instance.uiPanels[index].activeSelf; }

    [Fact]
    public void LevelStartsAtItsSpawnPointAndTimesOutIntoGameOverOnce()
    {
        OpenHunting(1);
        // Level 1 places the player at x 10 and shows a clock of 149.
        Assert.Equal(10f, GameManager.instance.player.transform.position.x);
        Assert.Equal("第 1 波", Find("WaveText").GetComponent<Text>().text);
        Assert.Equal("149", Find("TimeText").GetComponent<Text>().text);
        Host.Run(2f);
        Assert.Equal("", Find("WaveText").GetComponent<Text>().text);

        // Another 147 s after the first 2 keep the level running; the next 1.5 s end it in game
        // over.
        Host.Run(147f, 0.5f);
        Assert.False(PanelShown(10));
        Host.Run(1.5f, 0.5f);
        Assert.True(PanelShown(10) && GameManager.instance.once);
        Assert.Equal(0f, Time.timeScale);
        // With time restored by hand, another second keeps it at 1, so the timeout fires only
        // once.
        Time.timeScale = 1;
        Host.Run(1f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EnoughKillsStartTheNextWaveAndTwoWavesCompleteLevelZero()
    {
        OpenHunting(0);
        // Calls ShootStanding until the wave number changes, at most 200 times.
        for (int i = 0; i < 200 && GameManager.instance.wavesNo == 0; i++) Program.ShootStanding();
        Assert.Equal(1, GameManager.instance.wavesNo);
        Assert.Equal(5, NewLevelBullGenerator1.instance.noOfBullsInLevel[0]);
        Host.Run(0.6f);
        // 0.6 s later the second wave's title is shown.
        Assert.Equal("第2波", Find("WaveText").GetComponent<Text>().text);
        Assert.False(PanelShown(11));

        // Shooting on until time stops ends wave two, which completes level 0, disables the
        // spawner and stores LevelComplete as 1.
        for (int i = 0; i < 300 && Time.timeScale > 0; i++) Program.ShootStanding();
        Assert.Equal(2, GameManager.instance.wavesNo);
        Assert.True(PanelShown(11));
        Assert.False(NewLevelBullGenerator1.instance.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete"));
    }

    [Fact]
    public void ArenaWaveCountsMonster2()
    {
        OpenHunting(0);
        // Two arena kills are not enough; the third advances the wave, resets the count and sets
        // the next wave's size to 5.
        GuiManager.instance.monster2 = 2;
        GameManager.instance.wavesArena();
        Assert.Equal(0, GameManager.instance.wavesNo);
        GuiManager.instance.monster2 = 3;
        GameManager.instance.wavesArena();
        Assert.Equal(1, GameManager.instance.wavesNo);
        Assert.Equal(0, GuiManager.instance.monster2);
        Assert.Equal(5, NewLevelBullGenerator1.instance.noOfBullsInLevel[0]);
    }

    [Fact]
    public void SpawnerKeepsBelowItsLimitAndStopsAtTheLevelsCount()
    {
        PlayerPrefs.SetInt("LevelId", 0);
        Host.Load(Scenes.Hunting);
        NewLevelBullGenerator1 spawner = NewLevelBullGenerator1.instance;
        // Both changed before Start: at most 2 enemies at a time out of 5 for the level. After 30
        // s, two remain as children and the counter stands at 5.
        spawner.generateLimit = 2;
        spawner.noOfBullsInLevel[0] = 5;
        Host.Run(30f);
        Assert.Equal(2, spawner.transform.childCount);
        Assert.Equal(5, spawner.counterBull);
    }

    [Fact]
    public void EnemiesBiteUntilDeathAndZeroHealthOpensTheRevivePanel()
    {
        OpenHunting(0, 0);
        GameObject elephant = FirstEnemy();
        elephant.SendMessage("Attack");
        // Run in 0.05 s frames: after about a second the player's health is at 99, with blood, a
        // scar and a vibration.
        Host.Run(1.05f, 0.05f);
        Assert.Equal(99, PlayerHealth.instance.playerHealth);
        Assert.True(GuiManager.instance.bloodImage.activeSelf && Logged("Handheld.Vibrate"));
        Assert.Contains(GuiManager.instance.scarImages, scar => scar.activeSelf);
        Host.Run(2f, 0.05f);
        Assert.Equal(98, PlayerHealth.instance.playerHealth);
        // Killed between the next attack and its blood screen, it does no more harm.
        Host.Run(1f, 0.05f);
        elephant.GetComponent<Health_Manager>().ReduceHealth(100);
        Host.Run(5f);
        Assert.Equal(98, PlayerHealth.instance.playerHealth);
        // No Invoke the enemy left pending named a method it lacks.
        Assert.False(Logged("couldn't be called"));

        PlayerHealth.instance.playerHealth = 1;
        // A fresh copy of the same prefab, given one frame to start, delivers the killing bite
        // from health 1.
        GameObject next = Object.Instantiate(NewLevelBullGenerator1.instance.orcsPoll[0], new Vector3(0, 0, 0), Quaternion.identity, null);
        Host.Step(0.02f);
        next.SendMessage("Attack");
        Host.Run(1.05f, 0.05f);
        Assert.Equal(0, PlayerHealth.instance.playerHealth);
        Assert.True(PanelShown(15));
        Assert.Equal(0f, Time.timeScale);
        // Reviving restores 100 health, hides the panel and restarts time; AnimationEnded then
        // opens game over.
        AnimationEndedAction.instance.ButtonReaction();
        Assert.Equal(100, PlayerHealth.instance.playerHealth);
        Assert.False(PanelShown(15));
        Assert.Equal(1f, Time.timeScale);
        AnimationEndedAction.instance.AnimationEnded();
        Assert.True(PanelShown(10));
    }

    [Fact]
    public void CrocodileKeepsBitingEverySecond()
    {
        OpenHunting(0, 1);
        FirstEnemy().SendMessage("Attack");
        // Three seconds of bites take three points, one per second, with the bite sound playing.
        Host.Run(3.05f, 0.05f);
        Assert.Equal(97, PlayerHealth.instance.playerHealth);
        Assert.True(FirstEnemy().GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EnemyDeathCountsTheKillAndKeepsTheHighestScore()
    {
        OpenHunting(0, 0);
        GameObject elephant = FirstEnemy();
        // 60 damage leaves the elephant alive; 40 more, 100 in all, kill it.
        elephant.GetComponent<Health_Manager>().ReduceHealth(60);
        Assert.False(elephant.GetComponent<EleAnimator>().isDead);
        elephant.GetComponent<Health_Manager>().ReduceHealth(40);
        Assert.True(elephant.GetComponent<EleAnimator>().isDead);
        Assert.True(elephant.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(elephant.GetComponent<MapMarker>().isActive || elephant.GetComponent<NavigationScript>().enabled);
        Assert.Equal(0f, elephant.GetComponent<NavMeshAgent>().speed);
        Assert.Equal("1", Find("Kills").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalKilledbullNumber"));

        // A lower kill count does not overwrite the stored 1, so the highest score is kept.
        GuiManager.instance.monstersKilled = 0;
        GuiManager.instance.SaveScore();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalKilledbullNumber"));
    }

    [Fact]
    public void GateDrainsWithTheSirenAndFallsIntoGameOver()
    {
        OpenHunting(0);
        GameObject gate = Find("Gate");
        GateHealth health = gate.GetComponent<GateHealth>();
        Collider enemy = FirstEnemy().GetComponent<Collider>();
        gate.SendMessage("OnTriggerStay", enemy);
        // One contact leaves 99.9, compared to three decimals, and starts the siren's animation
        // and sound.
        Assert.Equal(99.9f, health.gateHealthValue, 3);
        Assert.True(health.syrenWarning.GetComponent<Animator>().enabled && health.syrenWarning.GetComponent<AudioSource>().isPlaying);

        health.gateHealthValue = 0;
        gate.SendMessage("OnTriggerStay", enemy);
        Assert.True(health.isGameOver && PanelShown(10));
        // The gate's collider stops being a trigger and its rigidbody falls under gravity.
        Assert.False(health.gateObj.GetComponent<BoxCollider>().isTrigger || health.gateObj.isKinematic);
        Assert.True(health.gateObj.useGravity);
        // An enemy still inside a second later starts no second game over.
        Host.Run(1f);
        gate.SendMessage("OnTriggerStay", enemy);
        // 2.1 s later the explosion shows while time still runs; 4 s after that time stops, and
        // once set back to 1 it stays there.
        Host.Run(2.1f);
        Assert.True(health.explosionParticles[0].activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(4f);
        Assert.Equal(0f, Time.timeScale);
        Time.timeScale = 1;
        Host.Run(1f);
        Assert.Equal(1f, Time.timeScale);
    }
}
