/*
 * Holds the game's shared constants and its colour and resource lookups for the UI classes.
 * Colours are written as 0–255 components and then divided by 255 to reach Unity's 0–1 range,
 * because dividing a Color by a float scales all four channels. Cell colours are picked in two
 * steps: a CellType and a selection flag map to a ColorType, and that ColorType maps to an RGBA
 * value.
 */
using UnityEngine;

public static class GlobaleData 
{
    public const int ModePass001Size = 123;
    public const int ModePass002Size = 123;

    public const int BgIconSize = 12;

    public static Color GetUIColor(UIColor type)
    {
        Color[] colorArr = 
        { 
            new Color(56, 60, 71, 255), 
            new Color(49, 50, 62, 255), 
            new Color(41, 43, 54, 255), 

            new Color(254, 254, 254, 255), 
            new Color(206, 207, 210, 255), 
            new Color(240, 240, 241, 255),

            new Color(105, 183, 198, 255), 

            new Color(162, 162, 162, 255), 
        };
        // Indexes by the enum's integer value, so UIColor members must run from 0 to 7 in the
        // order above, and any other value throws IndexOutOfRangeException. Example:
        // (105,183,198,255)/255 gives roughly (0.41, 0.72, 0.78, 1).
        return colorArr[(int)type] / 255;
    }

    public static Color GetColorByCellType(CellType type, bool isSel)
    {
        if (type == CellType.Type_start)
        {
            return GetColorByType(ColorType.Type_start);
        }
        else if (type == CellType.Type_end)
        {
            return GetColorByType(ColorType.Type_end);
        }
        else if(type == CellType.Type_null)
        {
            return GetColorByType(ColorType.Type_null);
        }
        else if (type == CellType.Type_canUse)
        {
            // Only usable cells tell selected from unselected; the other types ignore isSel.
            if(isSel)
            {
                return GetColorByType(ColorType.Type_canUseSel);
            }
            return GetColorByType(ColorType.Type_canUseNotSel);
        }
        // Any CellType not matched above is drawn in the empty-cell colour.
        return GetColorByType(ColorType.Type_null);
    }

    public static Color GetColorByType(ColorType type)
    {
        // 230/255 is about 0.9, so every colour this method returns is slightly translucent.
        float a = 230;
        if (type == ColorType.Type_start)
        {
            return new Color(000, 254, 0, a) / 255;
        }
        else if (type == ColorType.Type_end)
        {
            return new Color(254, 000, 0, a) / 255;
        }
        else if (type == ColorType.Type_null)
        {
            return new Color(254, 254, 254, a) / 255;
        }
        else if (type == ColorType.Type_canUseNotSel)
        {
            return new Color(73, 91, 105, a) / 255;
        }
        else if (type == ColorType.Type_canUseSel)
        {
            return new Color(105, 183, 198, a) / 255;
        }

        return new Color(254, 254, 254, a) / 255;
    }

    public static Color GetColorByCellType(int type)
    {
        Color[] colorArr = 
        {
            new Color(240,240,240,255),
            new Color(010, 010, 010, 255),
            new Color(000, 255, 255, 255),
            new Color(255, 255, 255, 255),
            new Color(000, 102, 153, 255),
            new Color(255, 102, 102, 255),
            new Color(255, 000, 051, 255),
            new Color(000, 153, 051, 255),
            new Color(051, 204, 153, 255),
            new Color(000, 051, 153, 255),
            new Color(255, 153, 204, 255),
            new Color(255, 255, 102, 255), 
            new Color(000, 102, 153, 255),
            new Color(255, 000, 000, 255),
        };

        Color color = colorArr[type];
        color.a = 200;
        return colorArr[type] / 255;
    }

    public static int GetTotalPassSize(GameMode mode)
    {
        if(mode == GameMode.GameMode_001)
        {
            return ModePass001Size;
        }
        // Any mode other than GameMode_001 gets the second mode's pass count.
        return ModePass002Size;
    }

    public static Sprite GetBgIcon(int iconId)
    {
        // Clamps only from above. With BgIconSize 12, an id of 15 becomes 11 and loads "bg/11",
        // while an id of -1 passes through and selects "bg/default".
        iconId = Mathf.Min(BgIconSize - 1, iconId);
        string path = string.Format("bg/{0}", iconId);
        if (iconId == -1)
        {
            path = string.Format("bg/default");
        }
        // The as-cast yields null when nothing at that path loads as a Sprite.
        return Resources.Load(path, typeof(Sprite)) as Sprite;
    }
}
