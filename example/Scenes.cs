/*
 * Builds each scene of the game in code. Install gives the host the build list and Build, and the
 * host calls Build with a build index when that scene loads. Build empties Objects and then calls
 * one builder. Each builder makes objects mostly through Make, Many and Label, which record each
 * one in Objects by name, then adds the game's components and fills their fields. Host.Load awakes
 * the new objects only after Build returns, so every field set here is in place before the
 * components' Awake runs.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The host's part that scene files would play: the build list, and each scene's objects made from
/// the game's classes with their fields set before Awake.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build indexes: each must equal the position of its name in the array set in Install, because
    /// the host treats a scene's place in Host.Scenes as its index (Hunting = 2 is "Hunting").
    /// </summary>
    public const int Loader = 0, Menu = 1, Hunting = 2, Bull = 3, Splash = 4;

    /// <summary>The objects of the scene last built, by name.</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// Must run before the first Host.Load, which calls BuildScene without checking it for null.
    /// </summary>
    public static void Install()
    {
        // Order matters: SceneManager.LoadScene by name looks the name up here with Array.IndexOf,
        // so "Bull" loads index 3.
        Host.Scenes = new[] { "Loader", "Menu", "Hunting", "Bull", "Splash" };
        Host.BuildScene = Build;
    }

    static void Build(int index)
    {
        // Objects holds only the scene being built; the host has already destroyed the previous
        // scene's objects.
        Objects.Clear();
        // Bull (3) is the fall-through case of this chain.
        if (index == Loader) Make("GameLoads").AddComponent<GameLoads>();
        else if (index == Splash) Make("Splash").AddComponent<loadMenu>();
        else if (index == Menu) BuildMenu();
        else if (index == Hunting) BuildHunting();
        else BuildBull();
    }

    /// <summary>
    /// A null parent leaves the object at the root, where Host.Load finds it to awake its whole
    /// tree. A later object with the same name replaces the earlier one in Objects, though both
    /// stay in the scene.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        Objects[name] = go;
        return go;
    }

    static Text Label(string name, GameObject parent) { return Make(name, parent).AddComponent<Text>(); }

    /// <summary>
    /// Makes count objects named name0 to name(count-1); for example, Many("Scar", 3, ...) gives
    /// Scar0, Scar1 and Scar2. Unlike Make, these start inactive unless active is passed.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent, bool active = false)
    {
        var list = new GameObject[count];
        for (int i = 0; i < count; i++) list[i] = Make(name + i, parent, active);
        return list;
    }

    /// <summary>The ad bridge and ad manager that the menu and the bull level each hold.</summary>
    static void Ads(GameObject sdk)
    {
        sdk.AddComponent<WLSDKManager>();
        sdk.AddComponent<AdManagero>();
    }

    static void BuildMenu()
    {
        GameObject sdk = Make("SDK");
        Ads(sdk);
        sdk.AddComponent<Bannero>();
        sdk.AddComponent<AdsManager>();
        sdk.AddComponent<TDandBuglys>();
        sdk.AddComponent<playServiceScript>();

        GameObject canvas = Make("Canvas");
        Text cash = Label("TotalCash", canvas);
        var reward = canvas.AddComponent<TimeRewardTest>();
        reward.totalCashText = cash;
        reward.rewardIcon = Many("RewardIcon", 8, canvas);
        // Of the eight reward icons, only the first starts shown.
        reward.rewardIcon[0].SetActive(true);
        reward.rewardIconAgian = Many("RewardAgain", 8, canvas, true);
        // The eight repeat markers start active, each with a button that cannot be pressed.
        foreach (GameObject again in reward.rewardIconAgian) again.AddComponent<Button>().interactable = false;
        // Purchaser and TimeRewardTest write to the same TotalCash label.
        canvas.AddComponent<Purchaser>().totalCashText = cash;
        canvas.AddComponent<LevelLocks>().levelLock = Many("LevelLock", 3, canvas, true);
        var ui = canvas.AddComponent<UIScript>();
        // pointsTxt is not public, so it is set by reflection. If the field is renamed, GetField
        // returns null and this line throws a NullReferenceException while the scene builds.
        typeof(UIScript).GetField("pointsTxt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui, Label("Points", canvas));
        canvas.AddComponent<ManageScript>();
        canvas.AddComponent<buttonEvent>().exitpanel = Make("ExitPanel", canvas);
        canvas.AddComponent<SoundManager>().ButtonAudioSource = Make("Click", canvas).AddComponent<AudioSource>();

        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 2, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<SlowlyRotateCamera>();
    }

    static void BuildHunting()
    {
        GameObject player = Make("Player");
        GameObject generator = Make("Generator");
        var spawner = generator.AddComponent<NewLevelBullGenerator1>();
        // Enemies are prefabs from Host.Prefab, so they are not in Objects, and only copies made
        // by Instantiate come to life.
        spawner.orcsPoll = new[] { Enemy("Elephant", true), Enemy("Crocodile", false) };
        spawner.genetationPoint = new[] { Make("GenerationPoint0").transform, Make("GenerationPoint1").transform };
        // GenerationPoint0 stays at the origin; the second point is moved to (20, 0, 60).
        spawner.genetationPoint[1].position = new Vector3(20, 0, 60);
        spawner.orcTargetPoints = new[] { Make("Target0") };
        spawner.noOfBullsInLevel = new[] { 3, 4, 5 };
        spawner.generateLimit = 10;
        spawner.regenerationTime = 2;

        GameObject manager = Make("GameManager");
        var game = manager.AddComponent<GameManager>();
        game.player = player;
        game.bullGeneratorScript = generator;
        // Three root spawn points, which the loop below places at x = 0, 10 and 20 with z = -20.
        game.playerSpawnPoint = Many("SpawnPoint", 3, null, true);
        for (int i = 0; i < 3; i++) game.playerSpawnPoint[i].transform.position = new Vector3(i * 10, 0, -20);
        game.levelTime = new[] { 120, 150, 180 };
        game.timeText = Label("TimeText", manager);
        game.waveText = Label("WaveText", manager);
        var gui = manager.AddComponent<GuiManager>();
        // Sixteen panels, all inactive. GuiManager shows index 10 on game over and 11 on level
        // complete, and PlayerHealth opens index 15, so the count must stay above 15.
        gui.uiPanels = Many("Panel", 16, manager);
        gui.bloodImage = Make("Blood", manager, false);
        // The scars start hidden; ShowScarOnHit turns one on at random.
        gui.scarImages = Many("Scar", 3, manager);
        gui.level6Kills = Label("Kills", manager);
        manager.AddComponent<PlayerHealth>();
        manager.AddComponent<AnimationEndedAction>();

        GameObject gate = Make("Gate");
        var health = gate.AddComponent<GateHealth>();
        health.gateHealthValue = 100;
        // The gate's body is on the child GateDoor, with a trigger box collider, kinematic and
        // without gravity.
        health.gateObj = Make("GateDoor", gate).AddComponent<Rigidbody>();
        health.gateObj.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        health.gateObj.useGravity = false;
        health.gateObj.isKinematic = true;
        health.explosionParticles = Many("Explosion", 2, gate);
        health.syrenWarning = Make("Siren", gate);
        health.syrenWarning.AddComponent<Animator>();
        health.syrenWarning.AddComponent<AudioSource>();
    }

    /// <summary>An enemy prefab: the elephant dies through Health_Manager, the crocodile by its
    /// animation event.</summary>
    static GameObject Enemy(string name, bool elephant)
    {
        GameObject enemy = Host.Prefab(name);
        enemy.tag = "Enemy";
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Animation>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<NavigationScript>();
        enemy.AddComponent<MapMarker>();
        if (elephant)
        {
            enemy.AddComponent<EleAnimator>();
            // Only the elephant gets Health_Manager, starting at 100; the crocodile has none.
            enemy.AddComponent<Health_Manager>().HealthValue = 100;
        }
        else enemy.AddComponent<Croc_Animator>();
        return enemy;
    }

    static void BuildBull()
    {
        GameObject player = Make("Player");
        player.AddComponent<ThirdPersonUserControl>();
        player.AddComponent<ThirdPersonCharacter>();
        // The bull is a child of Player, so it is awoken and destroyed with the player's tree.
        GameObject bull = Make("Bull", player);
        bull.AddComponent<Animation>();
        bull.AddComponent<AudioSource>();
        var anim = bull.AddComponent<AnimController>();
        anim.Sound = Make("AttackSound", bull).AddComponent<AudioSource>();
        // Each clip is a bare object that carries only a name.
        anim.runclip = new AudioClip { name = "run" };
        anim.Attackclip = new AudioClip { name = "attack" };
        Make("Head", bull).AddComponent<Collider>().tag = "Head";

        GameObject canvas = Make("Canvas");
        Ads(canvas);
        canvas.AddComponent<Admob_With_Analytics>();
        anim.Min = Label("Min", canvas);
        anim.Sec = Label("Sec", canvas);
        anim.TotalCash = Label("TotalCash", canvas);
        GameObject rewardPopup = Make("RewardPopup", canvas);
        anim.RewardAnim = rewardPopup.AddComponent<Animator>();
        // RewardText sits two levels under RewardPopup and is set on no field; it can still be
        // reached through Objects.
        Label("RewardText", Make("RewardFrame", rewardPopup));
        var control = canvas.AddComponent<CanvasControl>();
        // The pause and complete panels start hidden.
        control.PausePanel = Make("PausePanel", canvas, false);
        control.CompletePanel = Make("CompletePanel", canvas, false);
        control.CashGot = Label("CashGot", canvas);

        GameObject car = Make("Car");
        car.tag = "EnemyCar";
        car.transform.position = new Vector3(0, 0, 3);
        car.AddComponent<BoxCollider>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<CarHealth>().m_HealthOfCar = 100;
        Make("CarPopup", car, false);

        GameObject person = Make("Person");
        person.tag = "People";
        person.transform.position = new Vector3(-5, 0, 0);
        person.AddComponent<Collider>();
        person.AddComponent<Animator>();
        person.AddComponent<NavMeshAgent>();
        person.AddComponent<EnemyMover>();
        // The person also gets a CarHealth, at half the car's 100.
        person.AddComponent<CarHealth>().m_HealthOfCar = 50;

        GameObject boy = Make("Boy");
        boy.transform.position = new Vector3(30, 0, 0);
        // The boy walks at speed 10; the waypoints below sit at (0, 0, 40), (40, 0, 40) and (80,
        // 0, 40).
        boy.AddComponent<NavMeshAgent>().speed = 10;
        var walker = boy.AddComponent<NavMeshSetForBoy>();
        walker.targetPoint = Many("Waypoint", 3, null, true);
        for (int i = 0; i < 3; i++) walker.targetPoint[i].transform.position = new Vector3(40 * i, 0, 40);
    }
}
