/*
 * Drives a scripted play session without a device: it installs the scenes, loads the loader, then
 * advances frames with Host.Run and Host.Step while calling the game's handlers where a player
 * would tap. Singletons such as AnimController.instance are read only after their scene has
 * loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the host's part: starts at scene 0, runs frames, and taps as a player would. The game's
/// own log is printed as it runs.
/// </summary>
public static class Program
{
    static void Say(string step) { Console.WriteLine("== " + step); }

    public static void Main()
    {
        Scenes.Install();
        Host.Load(Scenes.Loader);
        Say("start-up: loader, splash, menu");
        Host.Run(5f);

        Say("menu: claim the daily reward of slot 0");
        TimeRewardTest.instance.DailyReWard(0);

        Say("menu: open the bull level");
        SceneManager.LoadScene(Scenes.Bull);
        // Host.Step performs a requested scene load at the end of its frame, so the bull scene's
        // objects exist only after this step.
        Host.Step(0.1f);
        AnimController bull = AnimController.instance;
        Collider car = Scenes.Objects["Car"].GetComponent<Collider>();
        Say("bull level: charge the car twice");
        bull.gameObject.SendMessage("OnTriggerStay", car);
        bull.OnAttackDown();
        Host.Run(2f);
        bull.OnAttackDown();
        Host.Run(2f);
        Say("bull level: let the countdown end");
        // 60 seconds at 0.5 per frame rounds to 120 frames.
        Host.Run(60f, 0.5f);
        Console.WriteLine("CashGot " + CanvasControl.Instance.CashGot.text + ", MoneyCurrent " + PlayerPrefs.GetInt("MoneyCurrent"));

        Say("home, then the first hunting level");
        CanvasControl.Instance.HomeButnFun();
        Host.Step(0.1f);
        // With LevelId 0, OnLevelComplete computes 0 + 1 and stores LevelComplete as 1 if that is
        // higher than the stored value.
        PlayerPrefs.SetInt("LevelId", 0);
        SceneManager.LoadScene(Scenes.Hunting);
        Host.Run(1f);
        Say("hunting level: shoot each animal as it comes, wave after wave");
        // Stops after 600 frames, or sooner once OnLevelComplete or OnGameOver sets timeScale to
        // 0.
        for (int frame = 0; frame < 600 && Time.timeScale > 0; frame++) ShootStanding();
        Console.WriteLine("waves " + GameManager.instance.wavesNo + ", LevelComplete " + PlayerPrefs.GetInt("LevelComplete"));
    }

    /// <summary>Runs a frame, then kills, as the player's shots would, every enemy that stood before
    /// it: only those have started.</summary>
    public static void ShootStanding()
    {
        Transform herd = NewLevelBullGenerator1.instance.transform;
        var standing = new List<GameObject>();
        for (int i = 0; i < herd.childCount; i++) standing.Add(herd.GetChild(i).gameObject);
        Host.Step(0.1f);
        foreach (GameObject enemy in standing)
        {
            // isDead skips enemies that are already dead, so each one is killed once.
            if (enemy.GetComponent<EleAnimator>() is EleAnimator elephant && !elephant.isDead) enemy.GetComponent<Health_Manager>().ReduceHealth(100);
            if (enemy.GetComponent<Croc_Animator>() is Croc_Animator croc && !croc.isDead) enemy.SendMessage("Death");
        }
    }
}
