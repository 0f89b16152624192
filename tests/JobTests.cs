/*
 * Drives the game end to end through the Play harness, as a user would: each test gets a fresh
 * Play, which deletes the saved prefs file and starts on the main menu. The tests then click named
 * objects, tap board cells and read back what is shown, saved in PlayerPrefs or written to the
 * log. Play.Level raises saved progress before clicking Begin and the level's cell, so any level
 * can be opened directly. Game.Instance and PlayerPrefs are statics, so these tests depend on the
 * one-at-a-time attribute set in RulesTests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, started as example/ starts it and driven by its commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this initializer gives every test a new game
    /// whose progress starts back at level one.
    /// </summary>
    readonly Play play = new Play();

    [Fact]
    public void LaunchShowsTheMainMenuWithTheAdSlotsLoaded()
    {
        // Of the six screens, only MainUI is up after launch; the information text holds the last
        // ad callback the game reported.
        Assert.True(Play.Shown("MainUI"));
        Assert.False(Play.Shown("SelPassUI"));
        Assert.False(Play.Shown("PlayUI"));
        Assert.False(Play.Shown("ResultUI"));
        Assert.False(Play.Shown("HelpUI"));
        Assert.False(Play.Shown("BgHandleUI"));
        Assert.Equal("OnRewardVideoCached", AdsManager.Instance.information.text);
    }

    [Fact]
    public void BeginOpensTheListWhereOnlyLevelOneCanBeClicked()
    {
        this.play.Run("click Begin");
        Assert.True(Play.Shown("SelPassUI"));
        // Run returns the host's reply. A disabled cell answers with this line and the list stays
        // open. The number picks which of the like-named cells is clicked, which Play.Level also
        // relies on.
        Assert.Equal("PassCell(Clone) is disabled\n", this.play.Run("click PassCell(Clone) 2"));
        Assert.True(Play.Shown("SelPassUI"));
        this.play.Run("click PassCell(Clone) 1");
        Assert.True(Play.Shown("PlayUI"));
    }

    [Fact]
    public void LevelOneShowsItsNumberedPathOnAnEightByEightBoard()
    {
        this.play.Level(1);
        List<BgGridCell> board = Play.Board();
        // An 8 × 8 board gives 64 cells. On level one every playable cell shows a positive step,
        // so the path can be followed without the hint.
        Assert.Equal(64, board.Count);
        Assert.Single(board, cell => cell.Type == CellType.Type_start);
        Assert.Single(board, cell => cell.Type == CellType.Type_end);
        Assert.All(board.Where(cell => cell.Type == CellType.Type_canUse), cell => Assert.True(Play.Step(cell) > 0));
        Assert.Equal("1/123", Play.Find("passIdText").GetComponent<Text>().text);
        Assert.True(Play.Shown("xiaoteishiText"));
        // The sprite name sound1 is the music-on state, matching the toggle test below.
        Assert.False(Play.Shown("rewardBtn"));
        Assert.False(Play.Shown("selBgCellbtn"));
        Assert.Equal("sound1", Play.Find("soundbtn").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void MovesTakeKnightJumpsUndoTheLastAndEndOnlyWhenAllAreSelected()
    {
        this.play.Level(2);
        List<BgGridCell> route = Play.Route();
        BgGridCell first = route[0];
        BgGridCell second = route[1];
        // A path cell tapped out of order stays unselected, and tapping the last selected cell
        // again takes it back.
        this.play.Tap(second);
        Assert.False(second.IsSelected);
        this.play.Tap(first);
        Assert.True(first.IsSelected);
        this.play.Tap(first);
        Assert.False(first.IsSelected);
        // Row times eight plus column is the cell's index in the row-major 8 × 8 board. The call
        // goes straight to PlayUI instead of through a tap.
        Game.Instance.PlayUI.TouchBgGridCell(first.Row * 8 + first.Col);
        this.play.Tap(Play.Board().Single(cell => cell.Type == CellType.Type_start));
        this.play.Tap(second);
        Assert.True(first.IsSelected && second.IsSelected);
        // The same pair of calls runs twice: after the first pair the game must still be on the
        // play screen, and only after the second does it reach the result screen.
        first.TouchCellEvent();
        this.play.Tap(route[2]);
        Assert.Equal(GameState.GameState_playUI, Game.Instance.GameState);
        first.TouchCellEvent();
        this.play.Tap(route[2]);
        Assert.Equal(GameState.GameState_resultUI, Game.Instance.GameState);
    }

    [Fact]
    public void WinningSavesTheNextLevelAndShowsATipAndNext()
    {
        this.play.Level(1);
        this.play.Win();
        Assert.True(Play.Shown("ResultUI"));
        // Winning level one stores 2, the next level to open, so that cell later clicks with an
        // empty reply instead of the disabled line.
        Assert.Equal(2, PlayerPrefs.GetInt("CompletePoints", 0));
        Assert.True(Play.Shown("nextBtn"));
        Assert.NotEmpty(Play.Find("tips").GetComponent<Text>().text);
        this.play.Run("click Back 2");
        Assert.Equal("", this.play.Run("click PassCell(Clone) 2"));
    }

    [Fact]
    public void ResultButtonsScoreReplayGoBackAndGoOnAfterAFullScreenVideo()
    {
        this.play.Level(10);
        this.play.Win();
        // Called only to drop earlier output, so the next Logged returns just what the following
        // clicks wrote.
        this.play.Logged();
        this.play.Run("click Score");
        Assert.Contains("OpenURL https://www.taptap.com/app/APP_ID", this.play.Logged());
        this.play.Run("click Refresh");
        Assert.Equal(GameState.GameState_playUI, Game.Instance.GameState);
        Assert.Equal(10, Game.Instance.PassId);
        this.play.Win();
        this.play.Run("click Back 2");
        Assert.True(Play.Shown("SelPassUI"));
        this.play.Run("click PassCell(Clone) 10");
        this.play.Win();
        this.play.Logged();
        // Next plays a full-screen video and then loads level 11, so both the log line and the
        // level number are checked.
        this.play.Run("click nextBtn");
        Assert.Contains("fullScreenVideoAd show", this.play.Logged());
        Assert.Equal("11/123", Play.Find("passIdText").GetComponent<Text>().text);
        Assert.False(Play.Shown("ResultUI"));
    }

    [Fact]
    public void TheHintShowsTheStepsAfterTheRewardVideo()
    {
        this.play.Level(7);
        // Level 7 shows no steps, so Route holds only the end cell.
        Assert.Single(Play.Route());
        // The early-closed video grants no hint, so the path stays hidden until the second,
        // completed video.
        RewardVideoAd.CloseNextEarly = true;
        this.play.Run("click rewardBtn");
        Assert.Single(Play.Route());
        this.play.Run("click rewardBtn");
        Assert.Contains("verify:True amount:3 name:金币", this.play.Logged());
        Assert.True(Play.Route().Count > 2);
    }

    [Fact]
    public void ALockedBackgroundUnlocksByVideoIsChosenAndKeptAfterARestart()
    {
        this.play.Level(7);
        this.play.Run("click selBgCellbtn");
        Assert.True(Play.Shown("BgHandleUI"));
        // The second icon starts locked with the default sprite. The first click unlocks it
        // through a video, and the second click selects it, which lights its sel child.
        GameObject icon = Play.FindAll("BgSelcell(Clone)")[1];
        Assert.Equal("default", icon.GetComponent<Image>().sprite.name);
        this.play.Run("click BgSelcell(Clone) 2");
        Assert.Equal("1", icon.GetComponent<Image>().sprite.name);
        Assert.False(icon.transform.Find("sel").gameObject.activeSelf);
        this.play.Run("click BgSelcell(Clone) 2");
        Assert.True(icon.transform.Find("sel").gameObject.activeSelf);
        this.play.Run("click Close");
        Assert.False(Play.Shown("BgHandleUI"));
        Assert.Equal("1", Play.Find("PlayUI").GetComponent<Image>().sprite.name);
        // A Play given the same file keeps it, so the restarted game reads the chosen background
        // back from saved progress.
        new Play(this.play.PrefsFile).Level(7);
        Assert.Equal("1", Play.Find("PlayUI").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SoundToggleIsSavedStopsOrPlaysTheMusicAndChangesTheButton()
    {
        this.play.Level(1);
        // bgmSource is private and is read by reflection, so renaming that field breaks this test.
        FieldInfo bgm = typeof(MusicManager).GetField("bgmSource", BindingFlags.Instance | BindingFlags.NonPublic);
        AudioSource music = (AudioSource)bgm.GetValue(MusicManager.Instance);
        Assert.True(music.isPlaying);
        this.play.Run("click soundbtn");
        // Each default differs from the value expected, so the check fails if the key was never
        // written.
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.False(music.isPlaying);
        Assert.Equal("sound", Play.Find("soundbtn").GetComponent<Image>().sprite.name);
        this.play.Run("click soundbtn");
        Assert.Equal(1, PlayerPrefs.GetInt("sound", 0));
        Assert.True(music.isPlaying);
        Assert.Equal("sound1", Play.Find("soundbtn").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        this.play.Level(1);
        this.play.Run("click Help");
        Assert.True(Play.Shown("HelpUI"));
        this.play.Run("click Close");
        Assert.False(Play.Shown("HelpUI"));
    }

    [Fact]
    public void ResetRebuildsTheSameBoardAndBackLeadsToTheListThenTheMenu()
    {
        this.play.Level(2);
        // Layout records every cell's type and step, so equal strings mean the button and the
        // direct ResetPlayArr call both rebuild the same board.
        string layout = Play.Layout();
        this.play.Tap(Play.Route()[0]);
        this.play.Run("click Reset");
        Assert.Equal(layout, Play.Layout());
        Assert.DoesNotContain(Play.Board(), cell => cell.IsSelected);
        this.play.Tap(Play.Route()[0]);
        Game.Instance.PlayUI.ResetPlayArr();
        Assert.Equal(layout, Play.Layout());
        Assert.DoesNotContain(Play.Board(), cell => cell.IsSelected);
        this.play.Run("click Back");
        Assert.True(Play.Shown("SelPassUI"));
        this.play.Run("click Back");
        Assert.True(Play.Shown("MainUI"));
        Assert.False(Play.Shown("SelPassUI"));
    }

    [Fact]
    public void TheResultOfferAtLevelTenClosesOnAdsOrRefuse()
    {
        this.play.Level(10);
        this.play.Win();
        // Winning level 10 shows the offer. Ads closes it after a verified reward, Refuse closes
        // it without one, and Refresh replays the level so the offer returns.
        Assert.True(Play.Shown("externObj"));
        this.play.Logged();
        this.play.Run("click Ads");
        Assert.Contains("verify:True amount:3 name:金币", this.play.Logged());
        Assert.False(Play.Shown("externObj"));
        this.play.Run("click Refresh");
        this.play.Win();
        Assert.True(Play.Shown("externObj"));
        this.play.Run("click Refuse");
        Assert.False(Play.Shown("externObj"));
    }

    [Fact]
    public void AdsShowNothingAfterCloseAdsUntilReady()
    {
        this.play.Level(7);
        // After CloseAds, the reward button reveals nothing and the information text shows the
        // game's prompt instead. Ready brings the ad back.
        AdsManager.Instance.CloseAds();
        this.play.Run("click rewardBtn");
        Assert.Single(Play.Route());
        Assert.Equal("请先加载广告", AdsManager.Instance.information.text);
        AdsManager.Instance.Ready();
        this.play.Run("click rewardBtn");
        Assert.True(Play.Route().Count > 2);
    }
}
