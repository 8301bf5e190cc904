/*
 * Turns typed commands into input for the built scene. Main loads Scene.Build through EngineHost,
 * runs one frame and hands each non-blank line that does not start with # to Run, until input ends
 * or quit is typed. Run acts through EngineHost and runs a frame after pointer and key commands.
 * Show walks the transform tree and prints each object that is shown.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, runs the frame loop and takes one typed command a line.
/// </summary>
public static class Program
{
    const string Help = "commands: click PATH, press PATH, release PATH, wait SECONDS, key NAME, show [PATH], quit";

    public static void Main()
    {
        EngineHost.Load(Scene.Build);
        EngineHost.Frame();
        EngineHost.Output.WriteLine(Help);
        string line;
        // A null line means input has ended, and control falls through to Quit below; a typed quit
        // returns early instead, since Run has already called Quit.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#"))
            {
                continue;
            }
            // Echoing is done only for piped input, where no typed line would otherwise appear in
            // the output.
            if (Console.IsInputRedirected)
            {
                EngineHost.Output.WriteLine("> " + line);
            }
            if (!Run(line))
            {
                return;
            }
        }
        EngineHost.Quit();
    }

    /// <summary>
    /// Runs one command; false once the game has quit.
    /// </summary>
    public static bool Run(string line)
    {
        // Only the first space splits, so "click Canvas/Start Panel" gives "click" and the whole
        // path with its space; command names are case-sensitive.
        var parts = line.Split(new[] { ' ' }, 2);
        var arg = parts.Length > 1 ? parts[1].Trim() : "";
        float seconds;
        KeyCode key;
        switch (parts[0])
        {
            case "click":
            case "press":
            case "release":
                var target = EngineHost.Find(arg);
                var why = target == null ? "no object at " + arg
                    : parts[0] == "click" ? EngineHost.Click(target.gameObject)
                    : parts[0] == "press" ? EngineHost.Press(target.gameObject) : EngineHost.Release(target.gameObject);
                if (why != null)
                {
                    EngineHost.Output.WriteLine("nothing happens: " + why);
                }
                EngineHost.Frame();
                break;
            case "wait":
                // The invariant culture reads "0.5" as half a second in any locale;
                // NumberStyles.Float also accepts a sign or an exponent.
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    EngineHost.Output.WriteLine("wait takes a number of seconds");
                    break;
                }
                EngineHost.Wait(seconds);
                break;
            case "key":
                // Matching ignores case, so "escape" finds Escape; a plain number is accepted too,
                // as Enum.TryParse allows.
                if (!Enum.TryParse(arg, true, out key))
                {
                    EngineHost.Output.WriteLine("no key " + arg);
                    break;
                }
                EngineHost.PressKey(key);
                EngineHost.Frame();
                break;
            case "show":
                // A missing path becomes an empty sequence rather than a null entry, so the
                // message below covers it; with no argument every root is listed.
                var from = arg == "" ? EngineHost.Roots : new[] { EngineHost.Find(arg) }.Where(t => t != null);
                if (!from.Any())
                {
                    EngineHost.Output.WriteLine("no object at " + arg);
                }
                foreach (var t in from)
                {
                    Show(t, 0);
                }
                break;
            case "quit":
                EngineHost.Quit();
                return false;
            default:
                EngineHost.Output.WriteLine("unknown command: " + parts[0] + "; " + Help);
                break;
        }
        return true;
    }

    /// <summary>
    /// Prints what a player sees: the shown objects with their texts, sprites, tints and alphas.
    /// </summary>
    static void Show(Transform t, int depth)
    {
        // An inactive object is dropped with its whole subtree, and only one at the top level is
        // named, so a hidden child simply vanishes from the listing.
        if (!t.gameObject.activeSelf)
        {
            if (depth == 0)
            {
                EngineHost.Output.WriteLine(t.name + " (not shown)");
            }
            return;
        }
        var line = new string(' ', depth * 2) + t.name;
        var text = t.GetComponent<Text>();
        if (text != null)
        {
            line += " \"" + text.text + "\"" + (text.color.a < 1 ? " alpha " + text.color.a.ToString("0.##") : "");
        }
        var image = t.GetComponent<Image>();
        if (image != null)
        {
            // The tint is printed when red or alpha is below 1; a change in green or blue alone is
            // not reported.
            line += (image.sprite != null ? " [" + image.sprite.name + "]" : "") + (image.color.r < 1 || image.color.a < 1 ? " tint " + image.color : "");
        }
        if (t.rotation.eulerAngles.z != 0)
        {
            line += " turned " + t.rotation.eulerAngles.z.ToString("0.#");
        }
        if (t.localScale.x != 1)
        {
            line += " scale " + t.localScale.x.ToString("0.##");
        }
        var group = t.GetComponent<CanvasGroup>();
        if (group != null && group.alpha < 1)
        {
            // A group at alpha 0 ends the branch and its children go unprinted; a group at, say,
            // 0.5 prints "alpha 0.5" and its children still follow.
            EngineHost.Output.WriteLine(line + (group.alpha == 0 ? " (hidden)" : " alpha " + group.alpha.ToString("0.##")));
            if (group.alpha == 0)
            {
                return;
            }
        }
        else
        {
            EngineHost.Output.WriteLine(line);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), depth + 1);
        }
    }
}
