using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a fresh install and plays it through the example's command method.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter printed = new StringWriter();
    protected string screen;

    protected GameTest()
    {
        Console.SetOut(printed);
        GameManager.Instance.AdsCount = 0;
        GameManager.Instance.VideoAds_Count = 0;
        GameManager.Instance.AdLimit = 0;
        RewardedVideoHelper.rewardedVideoAd = 0;
        screen = Game.Start();
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            screen = Game.Run(command);
        }
    }

    /// <summary>
    /// Opens the menu and starts the level through the garage with car 0.
    /// </summary>
    protected void PlayLevel(int level)
    {
        Do("wait 4", "tap Play", "tap Go", "tap Level" + level);
    }

    /// <summary>
    /// Whether the screen holds this line, indentation aside.
    /// </summary>
    protected bool Shows(string line)
    {
        return screen.Split('\n').Any(l => l.Trim() == line);
    }

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single();
    }
}
