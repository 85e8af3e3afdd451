using System;
using System.IO;
using System.Linq;
using GlobalStatsLib;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's commands and scenes, reading what it prints.
/// </summary>
public abstract class Play : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected void Boot(SystemLanguage language = SystemLanguage.English)
    {
        Player.Boot(language);
    }

    /// <summary>
    /// Runs the commands; no script may fail on the way.
    /// </summary>
    protected void Do(params string[] commands)
    {
        foreach (string command in commands) Player.Run(command);
        Assert.DoesNotContain("[error]", output.ToString());
    }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    protected string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    /// <summary>
    /// Opens the game screen with that drink, unlocking it first as a player would.
    /// </summary>
    protected void Open(string drink)
    {
        Boot();
        GlobalStats.Scores = GlobalStats.DrinkCoast;
        Do("tap Play");
        if (drink != "FreeDrink") Do("tap " + drink, "tap Yes");
        Do("tap " + drink);
        GlobalStats.Scores = 0;
    }

    protected static T Find<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name || c.name == name + "(Clone)");
    }

    protected static T[] All<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.name == name + "(Clone)").ToArray();
    }

    /// <summary>
    /// The open dialog's text, or null.
    /// </summary>
    protected static string Dialog
    {
        get { return popupInitText.Instance.bodyObject.activeSelf ? popupInitText.Instance.description.text : null; }
    }

    protected static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
