using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the game, started as example/ starts it and driven by its commands.
/// </summary>
public class JobTests
{
    readonly Commands commands = new Commands(Path.GetTempFileName());

    [Fact]
    public void LaunchShowsTheMainMenuWithTheAdSlotsLoaded()
    {
        Game game = Game.Instance;
        Assert.True(game.MainUI.gameObject.activeInHierarchy);
        Assert.False(game.SelPassUI.gameObject.activeInHierarchy);
        Assert.False(game.PlayUI.gameObject.activeInHierarchy);
        Assert.False(game.ResultUI.gameObject.activeInHierarchy);
        Assert.False(game.HelpUI.gameObject.activeInHierarchy);
        Assert.False(game.BgHandelUI.gameObject.activeInHierarchy);
        Assert.Equal("OnRewardVideoCached", AdsManager.Instance.information.text);
    }
}
