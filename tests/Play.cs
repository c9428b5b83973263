using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, fresh for each test, and drives it with the example's commands.
public abstract class Play
{
    protected Play()
    {
        IntegrationManager.RewardedVideoReady = true;
        IntegrationManager.PurchasesSucceed = false;
        PlayerSelection.currentIndex = 0;
        Game.Start();
    }

    // Runs commands and returns what they printed.
    protected static string Run(params string[] commands) { return Output(() => { foreach (string c in commands) Game.Run(c); }); }

    protected static string Output(Action act)
    {
        TextWriter was = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { act(); }
        finally { Console.SetOut(was); }
        return output.ToString();
    }

    protected static GameObject Find(string name) { return Game.Find(name); }
    protected static T Get<T>(string name) { return Game.Find(name).GetComponent<T>(); }
    protected static int Cash { get { return PlayerPrefs.GetInt("TotalCash"); } }

    // Cash as the player earns it in play: rewarded videos of 200 and 250 from the menu.
    protected static void EarnInMenu(int videos250) { for (int i = 0; i < videos250; i++) Run("call UIManager WatchVideoToContinue"); }

    protected static void ToGameplay(int mission = 0)
    {
        PlayerPrefs.SetInt("CurrentMission", mission);
        Run("call UIManager SelectButton");
        Host.Step();
    }
}
