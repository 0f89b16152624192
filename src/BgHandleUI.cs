/*
 * Panel for choosing the background icon. It spawns one BgSelcell per icon and refreshes their
 * locked and selected looks from values saved in GameData. Tapping an unlocked icon saves it as
 * the current one. Tapping a locked icon remembers its id and starts a reward video, and
 * UnLockBgIcon later unlocks the remembered id. Closing the panel tells PlayUI to refresh its
 * background.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgHandleUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    BgSelcell iconPrefab;

    [SerializeField]
    GameObject bgCellRoot;

    int curClickIconId = 0;

    BgSelcell[] bgIconArr = new BgSelcell[GlobaleData.BgIconSize];

    public void Init()
    {
        for (var i = 0; i < GlobaleData.BgIconSize; i++)
        {
            var cell = Instantiate(this.iconPrefab, bgCellRoot.transform);
            this.bgIconArr[i] = cell;
            // Ids run from 0 to BgIconSize-1 and match the icon keys used by GameData.
            cell.iconId = i;
            cell.InitInfo();
        }

    }

    public void UpdateCells()
    {

        var curIconId = GameData.GetCurIconId();

        for (var i = 0; i < GlobaleData.BgIconSize; i++)
        {
            var cell = this.bgIconArr[i];


            var isUnLock = GameData.GetBgCellIsUnLock(i);

            cell.isUnLock = false;
            // A saved state of 1 means unlocked, and any other value counts as locked.
            if (isUnLock == 1)
            {
                cell.isUnLock = true;
            }

            cell.isSel = false;
            if (i == curIconId)
            {
                cell.isSel = true;
            }

            cell.UpdateCellState();
        }


    }

    public void Show()
    {
        this.UpdateCells();
        this.transform.gameObject.SetActive(true);
    }


    public void Hide()
    {
        this.transform.gameObject.SetActive(false);
    }


    public void CloseClick()
    {
        this.Hide();
        Game.Instance.PlayUI.UpdateBgIcon();
    }


    public void UnLockBgIcon()
    {
        GameData.SetBgCellIsUnLock(curClickIconId, 1);
        UpdateCells();
    }

    /// <summary>
    /// BgGrid reads this to ignore board taps while the panel is open.
    /// </summary>
    public bool IsShow()
    {
        return this.transform.gameObject.activeSelf;
    }



    public void SelBgCellEvent(BgSelcell cell)
    {

        if (!cell.isUnLock)
        {
            curClickIconId = cell.iconId;
            //未解锁
            AdsManager.Instance.PlayAds(AdsType.AdsType_csj_RewardVideo, 1);
        }
        else
        {
            GameData.SetCurIconId(cell.iconId);
            UpdateCells();
        }




    }


}
