// The host: does what Unity's player does for this game and no more. It registers the scenes, loads
// Intro, turns typed commands into mouse and keyboard input and frames, and prints what the screen and
// speakers would show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns text commands into input, frames, clicks and printouts. Each command runs inside Run's
/// try, and the game's Debug lines are flushed after it, so every command's output appears right
/// under it.
/// </summary>
public class Host
{
    /// <summary>
    /// Every line the host prints goes here, including the Debug console lines that Run flushes
    /// after each command.
    /// </summary>
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        // The scene builders are registered before any command runs, so the "scene Intro" that
        // Main sends first can find its builder.
        Scenes.Register();
    }

    public static void Main()
    {
        Host host = new Host(Console.Out);
        // Intro is loaded first, then one command is read per input line until ReadLine gives null
        // at the end of input.
        host.Run("scene Intro");
        for (string line; (line = Console.ReadLine()) != null;)
            host.Run(line);
    }

    // One command; an unknown command or object name prints one error line and the host goes on.
    public void Run(string line)
    {
        // RemoveEmptyEntries lets words be split by any number of spaces, so a blank line gives no
        // words and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        try
        {
            // A command with too few words fails on words[n] with an IndexOutOfRangeException, and
            // a bad number fails in Parse; both are caught below like any other error.
            Do(words);
        }
        catch (Exception e)
        {
            output.WriteLine("error: " + e.Message);
        }
        // The flush runs after a failed command too, so log lines from the part that ran before
        // the failure still print.
        Debug.Flush(output);
    }

    void Do(string[] words)
    {
        switch (words[0])
        {
            case "scene":
                SceneManager.Load(words[1]);
                break;
            case "mouse":
                // Number parses with the invariant culture, so "2.5" always uses a dot, whatever
                // the machine's locale is.
                Input.MoveMouse(Number(words[1]), Number(words[2]));
                break;
            case "down":
                // The press only takes effect at the next frame, so "down 0" needs a "frames 1"
                // before scripts see it; a button other than 0 or 1 throws.
                Input.Press(int.Parse(words[1]));
                break;
            case "up":
                Input.Release(int.Parse(words[1]));
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "frames":
                // A count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    PlayerLoop.Frame();
                break;
            case "place":
                // "place Name x y z" sets only the position; with six or more numbers the next
                // three set the angles too, and any numbers after those are ignored.
                float[] v = words.Skip(2).Select(Number).ToArray();
                Transform placed = Find(words[1]).transform;
                placed.position = new Vector3(v[0], v[1], v[2]);
                if (v.Length >= 6)
                    placed.eulerAngles = new Vector3(v[3], v[4], v[5]);
                break;
            case "click":
                // A UI button's OnClick: a public method of the object's scripts, called by name.
                MonoBehaviour target = Find(words[1]).components.OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(words[2], Type.EmptyTypes) != null)
                    ?? throw new ArgumentException("no method " + words[2] + " on " + words[1]);
                // GetMethod with no binding flags finds only public methods, so a private method
                // of the same name gives the "no method" error.
                target.GetType().GetMethod(words[2], Type.EmptyTypes).Invoke(target, null);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    /// <summary>
    /// The first object in the player loop's list with exactly this name wins when several objects
    /// share it.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    void Show()
    {
        Camera cam = Camera.main;
        // Camera.main is null when no camera tagged MainCamera is enabled, so "none" is printed.
        output.WriteLine("camera " + (cam == null ? "none" : cam.name) + "; cursor " + Cursor.lockState + (Cursor.visible ? ", visible" : ", hidden") + " at " + Format(Input.mousePosition));
        foreach (GameObject o in PlayerLoop.objects)
        {
            string line = o.name + " [" + o.tag + "] at " + Format(o.transform.position) + " turned " + Format(o.transform.eulerAngles) + " scale " + Format(o.transform.localScale);
            Text text = o.GetComponent<Text>();
            AudioSource audio = o.GetComponent<AudioSource>();
            if (text != null)
                line += " text \"" + text.text + "\"";
            if (audio != null)
                line += " volume " + Format(audio.volume);
            output.WriteLine(line);
        }
    }

    static string Format(Vector3 v) => "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";

    /// <summary>
    /// Rounding to two places and then adding 0.0 turns a negative zero into zero, so -0.004 prints
    /// as "0" and not "-0", and 2.50 prints as "2.5".
    /// </summary>
    static string Format(float f) => (Math.Round(f, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);
}
