/// <summary>
/// The screen Game is on; SetGameState shows it and hides the others.
/// </summary>
public enum GameState
{
    GameState_mainUI,
    GameState_selPassUI,
    GameState_playUI,
    GameState_resultUI,
}

/// <summary>
/// Each mode keeps its own level count and saved progress.
/// </summary>
public enum GameMode
{
    GameMode_001,
    GameMode_002,
}

public enum CellType
{
    Type_null,
    Type_start,
    Type_end,
    Type_canUse,
}

public enum ColorType
{
    Type_start,
    Type_end,
    Type_null,
    Type_canUseNotSel,
    Type_canUseSel,
}

/// <summary>
/// The value indexes the palette in GlobaleData.GetUIColor, so it follows that order.
/// </summary>
public enum UIColor
{
    wenziweixuanzhongbai = 3,
}

public enum SoundType
{
    SoundType_cell,
    SoundType_btn,
    SoundType_refresh,
    SoundType_bgm,
}

/// <summary>
/// AdsManager.PlayAds picks the slot by this type.
/// </summary>
public enum AdsType
{
    AdsType_csj_Intersititial,
    AdsType_csj_fullScreenVideoAd,
    AdsType_csj_RewardVideo,
}

/// <summary>
/// A screen that Game initialises once, then shows and hides.
/// </summary>
public interface IUIManager
{
    void Init();
    void Show();
    void Hide();
}
