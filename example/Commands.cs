/*
 * Drives the game from text commands. The constructor resets the host, sets a 1080x1920 screen,
 * runs the game's load methods and then one frame, so every Start has run before the first
 * command. Run splits a line into words and dispatches click, tap or show. Click and show both
 * walk ActiveObjects, a depth-first pre-order walk of the active scene that skips inactive
 * subtrees, so click's N counts matching buttons in the order show lists them. Click and tap each
 * advance the game one frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: a 1080x1920 screen, the game loaded and its first frame run, then the commands
/// click, tap and show.
/// </summary>
public class Commands
{
    public Commands(string playerPrefsFile)
    {
        Host.Reset(playerPrefsFile);
        Host.SetScreen(1080, 1920);
        Host.LoadGame(typeof(Game).Assembly);
        Host.RunFrame();
    }

    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        int n = 1;
        float x = 0;
        float y = 0;
        // && binds tighter than ||, so a three-word click needs a count that parses: "click Back
        // 2" sets n to 2, while "click Back x" falls through to the unknown-command text.
        if (command == "click" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out n)))
        {
            return this.Click(words[1], n);
        }
        // Invariant culture, so "540.5" parses the same on any locale; Host.Tap runs its own
        // frame, so nothing more is needed here.
        if (command == "tap" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
        {
            Host.Tap(x, y);
            return "";
        }
        if (command == "show" && words.Length == 1)
        {
            return this.Show();
        }
        return "unknown command: " + line + " (click NAME [N], tap X Y, show, quit)\n";
    }

    string Click(string name, int n)
    {
        foreach (GameObject obj in ActiveObjects())
        {
            Button button = obj.GetComponent<Button>();
            // Counts n down at each active button with this name: with n = 2 the first match takes
            // n to 1 and the second takes it to 0 and is clicked; an n of 0 or less never reaches
            // 0 and ends in the no-button message.
            if (button != null && obj.name == name && --n == 0)
            {
                string said = Host.Click(button) ? "" : name + " is disabled\n";
                // The frame runs even when the click is refused, so a click on a disabled button
                // still advances the game.
                Host.RunFrame();
                return said;
            }
        }
        return "no active button " + name + "\n";
    }

    /// <summary>
    /// Each active object that shows a text or an image, indented by its depth.
    /// </summary>
    string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject obj in ActiveObjects())
        {
            Text text = obj.GetComponent<Text>();
            Image image = obj.GetComponent<Image>();
            Button button = obj.GetComponent<Button>();
            if (text == null && image == null)
            {
                continue;
            }
            int depth = 0;
            // Depth counts ancestors: a root prints flush left, its child two spaces in, a
            // grandchild four.
            for (Transform parent = obj.transform.parent; parent != null; parent = parent.parent)
            {
                depth++;
            }
            screen.Append(' ', 2 * depth).Append(obj.name);
            if (text != null)
            {
                screen.Append(" \"").Append(text.text).Append("\" ").Append(Rgba(text.color));
            }
            if (image != null)
            {
                screen.Append(image.sprite != null ? " sprite " + image.sprite.name : "").Append(' ').Append(Rgba(image.color));
            }
            screen.Append(button != null && !button.interactable ? " disabled\n" : "\n");
        }
        return screen.ToString();
    }

    static string Rgba(Color color)
    {
        return string.Format("rgba({0},{1},{2},{3})", Channel(color.r), Channel(color.g), Channel(color.b), Channel(color.a));
    }

    static int Channel(float value)
    {
        // Scales 0..1 to 0..255 with Math.Round's round-half-to-even rule: 0.5 gives 127.5, which
        // rounds to 128.
        return (int)Math.Round(value * 255);
    }

    /// <summary>
    /// The objects active in the hierarchy, in hierarchy order.
    /// </summary>
    public static IEnumerable<GameObject> ActiveObjects()
    {
        Stack<Transform> stack = new Stack<Transform>();
        GameObject[] roots = SceneManager.GetActiveScene().GetRootGameObjects();
        // Roots are pushed last-first, so the first root pops first and the walk follows hierarchy
        // order.
        for (int i = roots.Length - 1; i >= 0; i--)
        {
            stack.Push(roots[i].transform);
        }
        while (stack.Count > 0)
        {
            Transform node = stack.Pop();
            // An inactive node is skipped and its children are never pushed, so its whole subtree
            // is left out, as activeInHierarchy would leave it out.
            if (node.gameObject.activeSelf)
            {
                yield return node.gameObject;
                for (int i = node.childCount - 1; i >= 0; i--)
                {
                    stack.Push(node.GetChild(i));
                }
            }
        }
    }
}
