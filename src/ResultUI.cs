/*
 * Shows the end-of-pass screen. The next button appears only when the next pass is already
 * unlocked in saved progress, a tip is shown, and on passes 10, 20, 30 and so on an optional panel
 * offers a reward video. Moving on plays a full-screen ad on passes 10, 15, 20 and so on before
 * loading the next pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Button nextBtn;
    [SerializeField]
    private Text tips;

    [SerializeField]
    private GameObject externObj;
    private bool isHaveShow = false;

    public void Init()
    {

    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        int maxPass = GameData.GetSavePassId(Game.Instance.GameMode);
        int nextPassId = Game.Instance.PassId + 1;
        // Example: after pass 6 with a saved maximum of 6, the next id 7 exceeds it, so the button
        // is hidden.
        if(nextPassId <= maxPass)
        {
            nextBtn.gameObject.SetActive(true);
        }
        else
        {
            nextBtn.gameObject.SetActive(false);
        }
        tips.text = Tips.GetTips();
        // The panel is hidden first, so it stays visible only when UpdateExternState turns it on.
        externObj.SetActive(false);
        isHaveShow = false;
        UpdateExternState();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        Game.Instance.GotoSelPassUI();
    }

    public void RefreshClick()
    {
        Game.Instance.GotoPlayUI();
    }

    private bool UpdateExternState()
    {
        int passId = Game.Instance.PassId;
        if(passId >= 8 && (passId % 10) == 0)
        {
            isHaveShow = true;
            externObj.SetActive(true);
            return true;
        }
        return false;
    }

    public void NextClick()
    {
        int iExternFlag = 0;

        int passId = Game.Instance.PassId;
        if (iExternFlag == 0)
        {
            // Matches passes 10, 15, 20 and so on; the lower bound of 8 rules out pass 5.
            if (passId >= 8 && (passId % 5) == 0)
            {
                // 穿山甲
                AdsManager.Instance.PlayAds(AdsType.AdsType_csj_fullScreenVideoAd, 0);
                // The next pass is requested as soon as PlayAds returns.
                Game.Instance.GotoNextPlayUI();
            }
            else
            {
                // 直接跳转到下一关
                Game.Instance.GotoNextPlayUI();
            }
        }
        else
        {
            if (passId >= 14 && (passId % 7) == 0)
            {
                // 穿山甲
                AdsManager.Instance.PlayAds(AdsType.AdsType_csj_fullScreenVideoAd, 0);
                Game.Instance.GotoNextPlayUI();
            }
            else
            {
               
                Game.Instance.GotoNextPlayUI();
            }
        }
    }

    public void OnScoreEvent()
    {
        Application.OpenURL("https://www.taptap.com/app/APP_ID");
    }

    public void OnAdsEvent()
    {
        AdsManager.Instance.PlayAds(AdsType.AdsType_csj_RewardVideo, 0);
        // The offer panel closes once the reward video has been requested.
        externObj.SetActive(false);
        Debug.Log("自愿看广告");
    }

    public void OnRefuseEvent()
    {
        externObj.SetActive(false);
    }

}
