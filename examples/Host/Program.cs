// The start: does the engine's part for the game's scenes. It loads "Start", then reads typed
// commands, one a line, and runs frames after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // --lang takes the next argument as a SystemLanguage name, so "--lang Russian" boots in
        // Russian; without the flag the game runs in English.
        int lang = Array.IndexOf(args, "--lang");
        Player.Boot(lang >= 0 ? Enum.Parse<SystemLanguage>(args[lang + 1]) : SystemLanguage.English);
        Console.WriteLine(Player.Help);
        string line;
        // Input ends on Engine.quit, at end of input (ReadLine gives null), or on a line that
        // trims to "quit", so "  quit " also stops.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Player.Run(line);
        }
    }
}

/// <summary>
/// What a player does: each command acts, then runs FramesPerCommand frames (wait runs frames for
/// its game time instead).
/// </summary>
public static class Player
{
    public const int FramesPerCommand = 3;
    public const string Help = "commands: tap NAME [N], back, wait SECONDS, allow, deny, show, quit";

    public static void Boot(SystemLanguage language)
    {
        Engine.Reset();
        // The language is set before Start is loaded, so that scene's scripts can read it from
        // their first frame.
        Application.systemLanguage = language;
        Scenes.Register();
        SceneManager.LoadScene("Start");
        Frames(FramesPerCommand);
    }

    public static void Run(string line)
    {
        // Runs of spaces are dropped, so a blank line has no first word and falls through to the
        // help text.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // The when guards send a bare "tap" or "wait" to the help text; the count is 1-based,
            // so "tap Play 2" taps the second match.
            case "tap" when words.Length > 1:
                Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                break;
            case "back":
                Engine.Press(KeyCode.Escape);
                break;
            case "wait" when words.Length > 1:
                // Seconds become whole frames, rounded up: with a frame time of 0.02, "wait 0.05"
                // gives ceiling(2.5) = 3 frames. The return skips the usual FramesPerCommand.
                Frames((int)Math.Ceiling(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime));
                return;
            case "allow":
            case "deny":
                // Both words answer every pending request, and the frames that follow are where
                // the callbacks fire.
                if (!UniAndroidPermission.Answer(words[0] == "allow")) Console.WriteLine("no permission is asked");
                break;
            case "show":
                // show only prints and runs no frames, so it never moves the game on.
                foreach (GameObject root in Engine.Roots) Show(root, 0);
                return;
            default:
                Console.WriteLine(Help);
                return;
        }

        Frames(FramesPerCommand);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>
    /// Taps the nth active button whose object has that name; a clone may be named without its
    /// "(Clone)".
    /// </summary>
    private static void Tap(string name, int nth)
    {
        // ElementAtOrDefault(nth - 1) gives null for 0, for a negative count or for a count past
        // the last match, which leads to the message below.
        Button button = UnityEngine.Object.FindObjectsOfType<Button>()
                                          .Where(b => b.name == name || b.name == name + "(Clone)")
                                          .ElementAtOrDefault(nth - 1);
        if (button == null)
        {
            Console.WriteLine("no active button " + name);
            return;
        }

        try
        {
            // A listener's exception is logged rather than thrown, so a failing click does not end
            // the read loop in Main.
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    private static void Show(GameObject go, int depth)
    {
        // An inactive object is skipped along with its whole subtree, even children that are
        // active themselves.
        if (!go.activeSelf) return;
        var line = new StringBuilder(new string(' ', depth * 2) + go.name);
        var text = go.GetComponent<Text>();
        if (text != null) line.Append(" \"" + text.text + "\"");
        var image = go.GetComponent<Image>();
        // Alpha prints with at most two decimals in invariant culture: 0.5 gives "0.5" and 1 gives
        // "1".
        if (image != null) line.Append(" [" + (image.sprite == null ? "-" : image.sprite.name) + " alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture) + "]");
        var rect = go.GetComponent<RectTransform>();
        if (rect != null && rect.rect.width > 0) line.Append(" " + rect.rect.width + "x" + rect.rect.height);
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
