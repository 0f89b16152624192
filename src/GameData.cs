/*
 * Static wrapper over PlayerPrefs for the sound state, the chosen background icon, icon unlock
 * flags and the furthest pass reached in each game mode. Each value has a fixed key and a default
 * that is returned when nothing has been saved.
 */
using UnityEngine;

public static class GameData
{
    public static string GetSoundKey()
    {
        return "sound";
    }
    public static int GetSoundState()
    {
        // Defaults to 1 when no value is stored.
        return PlayerPrefs.GetInt(GetSoundKey(), 1);
    }

    public static string GetCurIconIdKey()
    {
        return "curIconId";
    }

    public static int GetCurIconId()
    {
        return PlayerPrefs.GetInt(GetCurIconIdKey(), 0);
    }

    public static void SetCurIconId(int iconid)
    {
        PlayerPrefs.SetInt(GetCurIconIdKey(), iconid);
    }


    public static string GetIconKey(int iconId)
    {
        return "icon" + iconId.ToString();
    }

    public static int GetBgCellIsUnLock(int iconId)
    {
        // Icons that were never saved read as 0, meaning locked.
        int state = PlayerPrefs.GetInt(GetIconKey(iconId), 0);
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

    static string GetDataKey(GameMode mode)
    {
        // GameMode_001 has its own key, and every other mode shares the second key.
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
        // Defaults to 1 before any pass has been completed.
        return PlayerPrefs.GetInt(GetDataKey(mode), 1);
    }

    public static bool CompletePoints(GameMode mode, int curPlayPassId)
    {
        int save_id = GetSavePassId(mode);
        // Only moves progress forward and never past the mode's total pass count, and returns
        // whether it wrote. Example: saved 3 and total 100 with curPlayPassId 4 stores 4, while 3
        // or 101 store nothing.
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
