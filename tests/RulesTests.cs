using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics (Game.Instance, PlayerPrefs, Random): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    public RulesTests()
    {
        Host.Reset(Path.GetTempFileName());
    }

    [Fact]
    public void SavedProgressOnlyMovesForwardUpToTheLevelCountPerMode()
    {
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
        Assert.Equal("3", GlobaleData.GetBgIcon(3).name);
        Assert.Equal("11", GlobaleData.GetBgIcon(20).name);
        Assert.Equal("default", GlobaleData.GetBgIcon(-1).name);
    }
}
