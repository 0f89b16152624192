using UnityEngine;

public static class GameData
{
    public static string GetSoundKey()
    {
        return "sound";
    }
    public static int GetSoundState()
    {
        var state = 1;
        state = PlayerPrefs.GetInt(GetSoundKey(), 1);
        return state;
    }

    public static string GetCurIconIdKey()
    {
        return "curIconId";
    }

    public static int GetCurIconId()
    {
        int state = 0;
        state = PlayerPrefs.GetInt(GetCurIconIdKey(), 0);
        return state;
    }

    public static void SetCurIconId(int iconid)
    {
        PlayerPrefs.SetInt(GetCurIconIdKey(), iconid);
    }


    public static string GetIconKey(int iconId)
    {
        return "icon" + iconId.ToString();
    }

    /// <summary>
    /// Returns 1 when unlocked, 0 otherwise; icon 0 always returns 1 whatever is stored.
    /// </summary>
    public static int GetBgCellIsUnLock(int iconId)
    {
        int state = 0;
        state = PlayerPrefs.GetInt(GetIconKey(iconId), 0);
        // 第一个默认解锁
        if (iconId == 0)
        {
            state = 1;
        }
        return state;
    }

    public static void SetBgCellIsUnLock(int iconId, int state)
    {
        PlayerPrefs.SetInt(GetIconKey(iconId), state);
    }



    public static void SetSoundState(int type)
    {
        PlayerPrefs.SetInt(GetSoundKey(), type);
    }

    /// <summary>
    /// Each mode saves progress under its own key; every mode other than 001 shares the second key.
    /// </summary>
    static string GetDataKey(GameMode mode)
    {
        if (mode == GameMode.GameMode_001)
        {
            return "CompletePoints";
        }
        else
        {
            return "CompletePoints002";
        }
    }

    // 获取当前模式存储的通关关卡id
    public static int GetSavePassId(GameMode mode)
    {
        // Default 1 means only the first level is open on a fresh install.
        int passId = 1;
        passId = PlayerPrefs.GetInt(GetDataKey(mode), 1);
        return passId;
    }

    public static bool CompletePoints(GameMode mode, int curPlayPassId)
    {
        int save_id = GetSavePassId(mode);
        // Only moves forward and never past the last level, so replaying earlier levels keeps
        // progress.
        if (save_id < curPlayPassId && curPlayPassId <= GlobaleData.GetTotalPassSize(mode))
        {
            PlayerPrefs.SetInt(GetDataKey(mode), curPlayPassId);
            return true;
        }
        return false;

    }

    public static void OpenAll()
    {
    }
}
