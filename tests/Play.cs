using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fresh game, started as example/ starts it, driven by its commands as a user would, with what
/// the game logs kept.
/// </summary>
public sealed class Play
{
    public readonly string PrefsFile;
    readonly StringWriter log = new StringWriter();
    readonly Commands commands;

    /// <summary>
    /// With no file given, starts on fresh progress: the test folder's PlayerPrefs file emptied.
    /// </summary>
    public Play(string prefsFile = null)
    {
        if (prefsFile == null)
        {
            prefsFile = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
            File.Delete(prefsFile);
        }
        this.PrefsFile = prefsFile;
        Console.SetOut(this.log);
        this.commands = new Commands(this.PrefsFile);
    }

    public string Run(string line)
    {
        return this.commands.Run(line);
    }

    /// <summary>
    /// What was logged since the last call.
    /// </summary>
    public string Logged()
    {
        string logged = this.log.ToString();
        this.log.GetStringBuilder().Clear();
        return logged;
    }

    /// <summary>
    /// From the main menu, with progress raised to the level first: Begin, then the level's cell.
    /// </summary>
    public void Level(int passId)
    {
        GameData.CompletePoints(GameMode.GameMode_001, passId);
        this.Run("click Begin");
        this.Run("click PassCell(Clone) " + passId);
    }

    /// <summary>
    /// The board's cells, row by row from the top-left.
    /// </summary>
    public static List<BgGridCell> Board()
    {
        return Commands.ActiveObjects().Select(obj => obj.GetComponent<BgGridCell>()).Where(cell => cell != null).ToList();
    }

    /// <summary>
    /// The step number a cell shows, or 0.
    /// </summary>
    public static int Step(BgGridCell cell)
    {
        Text text = cell.transform.Find("Text").GetComponent<Text>();
        return text.gameObject.activeSelf ? int.Parse(text.text) : 0;
    }

    /// <summary>
    /// The numbered cells in step order, then the end.
    /// </summary>
    public static List<BgGridCell> Route()
    {
        List<BgGridCell> board = Board();
        List<BgGridCell> path = board.Where(cell => Step(cell) > 0).OrderBy(Step).ToList();
        path.Add(board.Single(cell => cell.Type == CellType.Type_end));
        return path;
    }

    public void Tap(BgGridCell cell)
    {
        float size = 1020f / (float)Math.Sqrt(Board().Count);
        this.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", 30 + size * (cell.Col + 0.5f), 1470 - size * (cell.Row + 0.5f)));
    }

    /// <summary>
    /// Taps the path in step order, after the answer hint where the board shows no steps.
    /// </summary>
    public void Win()
    {
        if (Route().Count == 1)
        {
            this.Run("click rewardBtn");
        }
        foreach (BgGridCell cell in Route())
        {
            this.Tap(cell);
        }
    }

    /// <summary>
    /// Each cell's type and step number, row by row.
    /// </summary>
    public static string Layout()
    {
        return string.Join(",", Board().Select(cell => cell.Type + ":" + Step(cell)));
    }

    /// <summary>
    /// The active objects of that name, in hierarchy order.
    /// </summary>
    public static List<GameObject> FindAll(string name)
    {
        return Commands.ActiveObjects().Where(obj => obj.name == name).ToList();
    }

    public static GameObject Find(string name)
    {
        return FindAll(name).FirstOrDefault();
    }

    public static bool Shown(string name)
    {
        return Find(name) != null;
    }
}
