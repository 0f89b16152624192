/*
 * Builds the pass-selection grid once and then refreshes it for each mode. InitScrollUI creates
 * enough cells for the larger mode, numbered from 1 and closed. UpdateScrollCells shows only the
 * current mode's passes, opens those up to the saved maximum, and can scroll the content toward
 * that pass.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelPassUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private ScrollRect scrollRect;
    [SerializeField]
    private PassCell passCellPrefab;

    private List<PassCell> cellList;

    public void Init()
    {
        InitScrollUI();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    private PassCell GetCell(int index)
    {
        PassCell cell = GameObject.Instantiate(passCellPrefab);
        cell.transform.SetParent(scrollRect.content.transform);
        // Reparenting keeps world scale by default, so the local scale is reset to 1.
        cell.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        return cell;
    }

    public void InitScrollUI()
    {
        cellList = new List<PassCell>();
        int totalSize1 = GlobaleData.GetTotalPassSize(GameMode.GameMode_001);
        int totalSize2 = GlobaleData.GetTotalPassSize(GameMode.GameMode_002);
        int maxNum = Mathf.Max(totalSize1, totalSize2);
        for (int i = 0; i < maxNum; i++)
        {
           PassCell cell = GetCell(i);
           cell.PassId = i + 1;
           cell.IsOpen = false;
           cellList.Add(cell);
        }
    }

    public void UpdateScrollCells(bool isChangePos)
    {
        GameMode mode = Game.Instance.GameMode;
        int totalSize = GlobaleData.GetTotalPassSize(mode);
        int maxPassId = GameData.GetSavePassId(mode);
        // Starts at 1 so it matches the PassId assigned in InitScrollUI.
        int passCount = 1;
        foreach (PassCell cell in cellList)
        {
            if(passCount > totalSize)
            {
                cell.gameObject.SetActive(false);
            }
            else
            {
                cell.gameObject.SetActive(true);
                SetScrollCellState(cell, passCount, maxPassId);
            }
            passCount++;
        }

        if(isChangePos)
        {
            GetPosByPassId(maxPassId);
        }
    }

    private void SetScrollCellState(PassCell cell, int passId, int max)
    {
        bool state = false;
        if (passId <= max)
        {
            state = true;
        }
        cell.IsOpen = state;
    }

    private Vector3 GetPosByPassId(int passId)
    {
        float heightScreen = Screen.height;
        Vector3 pos = Vector3.zero;
        Vector2 cell_size = new Vector2(180, 180);
        int perNum = 3;
        int space = 100;
        // Treats the grid as rows of 3 cells, each 180 pixels high with 100 pixels of spacing, and
        // centres the row on screen. Example: pass 30 on a 1920-high screen gives n = 9 and a
        // height of 1710 + 900 = 2610, minus 960 = 1650; pass 12 gives 930 - 960, which is clamped
        // to 0.
        int n = passId / perNum - 1;
        float posHeight = (int)(cell_size.y * (n + 0.5f)) + n * space;

        posHeight -= heightScreen * 0.5f;
        posHeight = Mathf.Max(posHeight, 0);
        RectTransform rt = scrollRect.content.GetComponent<RectTransform>();
        Vector2 pos2 = rt.anchoredPosition;
        pos2.y = posHeight;
        rt.anchoredPosition = pos2;

        // The returned vector stays zero; the method works through its change to the content's
        // anchoredPosition.
        return pos;
    }

    public void BackClick()
    {
        Game.Instance.GotoMainUI();
    }

}
