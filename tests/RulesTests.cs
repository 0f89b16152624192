/*
 * Checks the rules the gameplay tests rest on: the GameData progress store, the GlobaleData
 * look-ups for icons and cell colours, and how the level list and boards are built when driven
 * through Play. The assembly attribute below turns off parallel runs for the whole test assembly,
 * because every test shares the game's statics and the one prefs file that each new Play deletes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics (Game.Instance, PlayerPrefs, Random): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RulesTests
{
    readonly Play play = new Play();

    [Fact]
    public void SavedProgressOnlyMovesForwardUpToTheLevelCountPerMode()
    {
        // CompletePoints returns true only when it raises the saved level. Here 5 beats the fresh
        // value, 3 is lower and 124 lies past the 123 levels, so 5 stays; 123, the last level, is
        // accepted. Mode two keeps its own record, still 1.
        Assert.True(GameData.CompletePoints(GameMode.GameMode_001, 5));
        Assert.False(GameData.CompletePoints(GameMode.GameMode_001, 3));
        Assert.False(GameData.CompletePoints(GameMode.GameMode_001, 124));
        Assert.Equal(5, GameData.GetSavePassId(GameMode.GameMode_001));
        Assert.True(GameData.CompletePoints(GameMode.GameMode_001, 123));
        Assert.Equal(123, GameData.GetSavePassId(GameMode.GameMode_001));
        Assert.Equal(1, GameData.GetSavePassId(GameMode.GameMode_002));
    }

    [Fact]
    public void BackgroundIconsPastTheLastLoadItAndMinusOneLoadsTheDefault()
    {
        // Any index past the last icon, such as 20, gives icon 11, and -1 gives the default.
        Assert.Equal("3", GlobaleData.GetBgIcon(3).name);
        Assert.Equal("11", GlobaleData.GetBgIcon(20).name);
        Assert.Equal("default", GlobaleData.GetBgIcon(-1).name);
    }

    [Fact]
    public void CellColoursFollowTypeAndOnlyPathCellsFollowSelection()
    {
        // The expected colours are written in 0–255 and divided by 255 to match the game's 0–1
        // channels. canUse is checked both ways because its colour depends on the selection flag.
        Assert.Equal(new Color(0, 254, 0, 230) / 255, GlobaleData.GetColorByCellType(CellType.Type_start, true));
        Assert.Equal(new Color(254, 0, 0, 230) / 255, GlobaleData.GetColorByCellType(CellType.Type_end, true));
        Assert.Equal(new Color(254, 254, 254, 230) / 255, GlobaleData.GetColorByCellType(CellType.Type_null, true));
        Assert.Equal(new Color(73, 91, 105, 230) / 255, GlobaleData.GetColorByCellType(CellType.Type_canUse, false));
        Assert.Equal(new Color(105, 183, 198, 230) / 255, GlobaleData.GetColorByCellType(CellType.Type_canUse, true));
    }

    [Fact]
    public void TheListOpensLevelsUpToTheSavedOneAndScrollsToIt()
    {
        GameData.CompletePoints(GameMode.GameMode_001, 30);
        this.play.Run("click Begin");
        PassCell[] cells = Play.FindAll("PassCell(Clone)").Select(obj => obj.GetComponent<PassCell>()).ToArray();
        // With progress at 30, levels 1–30 are open and drawn white and level 31 is grey. The
        // content sits at 1650 so the saved level is in view.
        Assert.Equal(123, cells.Length);
        Assert.True(cells[29].IsOpen);
        Assert.False(cells[30].IsOpen);
        Assert.Equal(new Color(254, 254, 254, 255) / 255, cells[29].transform.Find("text").GetComponent<Text>().color);
        Assert.Equal(Color.gray, cells[30].transform.Find("text").GetComponent<Text>().color);
        Assert.Equal(1650, Play.Find("Content").GetComponent<RectTransform>().anchoredPosition.y);
    }

    [Fact]
    public void TheSameLevelBuildsTheSameBoardAndAnotherLevelAnother()
    {
        this.play.Level(5);
        string layout = Play.Layout();
        // Reopening level 5 rebuilds the same layout, so a board depends on its level and not on
        // earlier play. Two Backs lead to the menu before Level clicks Begin again.
        this.play.Run("click Back");
        this.play.Run("click PassCell(Clone) 5");
        Assert.Equal(layout, Play.Layout());
        this.play.Run("click Back");
        this.play.Run("click Back");
        this.play.Level(6);
        Assert.Equal(64, Play.Board().Count);
        Assert.NotEqual(layout, Play.Layout());
    }

    [Fact]
    public void BoardsAreTenByTenFromLevelOneHundred()
    {
        this.play.Level(99);
        Assert.Equal(64, Play.Board().Count);
        this.play.Run("click Back");
        this.play.Run("click Back");
        this.play.Level(100);
        // Tap derives cell size from the cell count: 1020 / 10 = 102 units here, against 127.5 on
        // 8 × 8 boards, so taps still land inside cells.
        Assert.Equal(100, Play.Board().Count);
        this.play.Run("click rewardBtn");
        BgGridCell first = Play.Route()[0];
        this.play.Tap(first);
        Assert.True(first.IsSelected);
    }

    [Fact]
    public void TheResultOfferStaysHiddenAfterLevelsNineAndEleven()
    {
        this.play.Level(9);
        this.play.Win();
        Assert.True(Play.Shown("ResultUI"));
        // Only level 10 shows the offer, so it must stay hidden on the levels either side.
        Assert.False(Play.Shown("externObj"));
        this.play.Run("click Back 2");
        this.play.Run("click Back");
        this.play.Level(11);
        this.play.Win();
        Assert.True(Play.Shown("ResultUI"));
        Assert.False(Play.Shown("externObj"));
    }

    [Fact]
    public void NextShowsOnlyWhenTheNextLevelIsOpenAndStaysPutAtTheLast()
    {
        this.play.Level(123);
        this.play.Win();
        Assert.True(Play.Shown("ResultUI"));
        Assert.False(Play.Shown("nextBtn"));
        Assert.Equal(123, GameData.GetSavePassId(GameMode.GameMode_001));
        // At the last level, NextClick neither changes the level nor leaves the result screen.
        // Replaying level 1 afterwards shows Next again because level 2 is open.
        Game.Instance.ResultUI.NextClick();
        Assert.Equal(123, Game.Instance.PassId);
        Assert.Equal(GameState.GameState_resultUI, Game.Instance.GameState);
        this.play.Run("click Back 2");
        this.play.Run("click PassCell(Clone) 1");
        this.play.Win();
        Assert.True(Play.Shown("nextBtn"));
    }
}
