// The host's part: loads the level's scene and turns typed commands into touches and frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Length of one player-loop step; every command advances the game by whole steps of 1/30 s,
    /// each passed to Player_Loop.Step.
    /// </summary>
    const float FRAME = 1.0f / 30.0f;

    public static void Main()
    {
        Scene.Load();
        // The scene's scripts start on a frame, so one step runs before any command is read.
        Player_Loop.Step(FRAME);
        Console.WriteLine("commands: tap NAME, press NAME METHOD, touch X Y, wait SECONDS, show, quit");
        string line;
        // Reading ends at end of input or at a line that trims to quit.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>
    /// Carries out one typed command.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // The object is looked up before the switch so tap and press can tell a missing object
        // from a bad command; a one-word command gets null.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "tap" when target != null && words.Length == 2:
                // Sends the message a click on a collider would, then lets a frame run so its
                // effects happen.
                target.SendMessage("OnMouseUpAsButton");
                Player_Loop.Step(FRAME);
                break;
            case "press" when target != null && words.Length == 3:
                target.SendMessage(words[2]);
                Player_Loop.Step(FRAME);
                break;
            case "touch" when words.Length == 3:
                // X and Y are read in the invariant culture; the press and the release fall on
                // separate frames, so each is seen on its own step.
                Vector3 pos = new Vector3(Number(words[1]), Number(words[2]), 0.0f);
                Input.Set_Mouse(pos, true);
                Player_Loop.Step(FRAME);
                Input.Set_Mouse(pos, false);
                Player_Loop.Step(FRAME);
                break;
            case "wait" when words.Length == 2:
                // Steps until within half a frame of the time asked: wait 0.1 runs at t = 0, 1/30
                // and 2/30, all below 0.0833, so three steps; any time under half a frame runs
                // none.
                for (float t = 0.0f; t < Number(words[1]) - FRAME / 2.0f; t += FRAME)
                {
                    Player_Loop.Step(FRAME);
                }
                break;
            case "show":
                Show();
                break;
            default:
                // A tap or press whose object was not found names it; any other miss, such as a
                // wrong word count, echoes the whole line.
                Console.WriteLine((words[0] == "tap" || words[0] == "press") && target == null ? "nothing named " + words[1] + " on screen" : "unknown command: " + line);
                break;
        }
    }

    static float Number(string word)
    {
        // Invariant culture, so "1.5" parses the same under any locale; text that is not a number
        // throws.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints each visible sprite and text with its position, and the player's scrap.
    /// </summary>
    static void Show()
    {
        foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
        {
            // Disabled renderers are left out; scale is printed only when it is not one, and alpha
            // only below 1.
            if (r.enabled)
            {
                string line = r.name + " " + r.transform.position;
                tk2dTextMesh text = r.GetComponent<tk2dTextMesh>();
                tk2dSprite sprite = r.GetComponent<tk2dSprite>();
                if (text != null)
                {
                    line += " \"" + text.text.Replace("\n", " | ") + "\"";
                }
                if (sprite != null && sprite.scale != Vector3.one)
                {
                    line += " scale " + sprite.scale;
                }
                if (sprite != null && sprite.color.a < 1.0f)
                {
                    line += " alpha " + sprite.color.a.ToString("0.00");
                }
                Console.WriteLine(line);
            }
        }
        Console.WriteLine("scrap: " + Game_Manager.Get_Instance().scrap);
    }
}
