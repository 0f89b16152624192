/*
 * Drives the play screen. Show fills the "pass/total" label, rebuilds the board through BgGrid,
 * shows the hint text for passes up to 20, and applies the background, the start and end colour
 * swatches and the sound state. The reset, back and help buttons delegate to Game.Instance, while
 * answer requests and cell touches go straight to BgGrid.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private BgGrid bgGrid;
    [SerializeField]
    private Text passIdText;
    [SerializeField]
    private Text xiaoteishiText;
    [SerializeField]
    private Image startImg;

    [SerializeField]
    private Button soundbtn;

    [SerializeField]
    private Image endImg;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        bgGrid.Init();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        int passId = Game.Instance.PassId;
        int totalSize = GlobaleData.GetTotalPassSize(Game.Instance.GameMode);
        passIdText.text = string.Format("{0}/{1}", passId, totalSize);
        ResetPlay(passId, false);
        if (passId <= 20)
        {
            xiaoteishiText.gameObject.SetActive(true);
        }
        else
        {
            xiaoteishiText.gameObject.SetActive(false);
        }
        UpdateBgIcon();
        startImg.color = GlobaleData.GetColorByCellType(CellType.Type_start, false);
        endImg.color = GlobaleData.GetColorByCellType(CellType.Type_end, false);
        UpdateSoundState();
    }

    public void SoundEvent()
    {
        // Toggles the saved state between 0 and 1; any value other than 0 becomes 0, which means
        // off.
        int state = GameData.GetSoundState();
        if(state == 0)
        {
            GameData.SetSoundState(1);
        }
        else
        {
            GameData.SetSoundState(0);
        }
        UpdateSoundState();
    }

    private void UpdateSoundState()
    {
        int state = GameData.GetSoundState();
        // Only state 1 means sound on, and every other value is treated as off. The button sprite
        // and MusicManager are updated together, so the icon and the playback stay in step.
        if(state == 1)
        {
            soundbtn.image.sprite = Resources.Load<Sprite>("newui/sound1");
            MusicManager.Instance.IsPlaySound = true;
            MusicManager.Instance.PlayMusic(SoundType.SoundType_bgm);
        }
        else
        {
            soundbtn.image.sprite = Resources.Load<Sprite>("newui/sound");
            MusicManager.Instance.IsPlaySound = false;
        }
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        Game.Instance.GotoSelPassUI();
    }

    public void ResetClick()
    {
        Game.Instance.GotoPlayUI();
    }

    public void HelpClick()
    {
       Game.Instance.OpenHelpUI();
    }

    public void ResetPlayArr()
    {
        int passId = Game.Instance.PassId;
        ResetPlay(passId, false);
    }

    private void ResetPlay(int passId, bool isShowStep)
    {
        // 如果是前面四关，直接最答案提示
        if(passId <= 4)
        {
            // Passes 1 to 4 always show the solution steps, whatever the caller asked. For
            // example, pass 3 shows them even when called from Show, while pass 5 does not.
            isShowStep = true;
        }
        bgGrid.UpdateMapInfo(passId, isShowStep);
    }

    public void GetAnswerList(int passid)
    {
        // Forces the step display on for the given pass.
        ResetPlay(passid, true);
    }

    public void TouchBgGridCell(int key)
    {
        bgGrid.TouchBgGridCell(key);
    }

    public void UpdateBgIcon()
    {
        // The id comes from saved data; GlobaleData.GetBgIcon clamps it and maps -1 to the default
        // background.
        int iconId = GameData.GetCurIconId();
        GetComponent<Image>().sprite = GlobaleData.GetBgIcon(iconId);
        Debug.Log("UpdateBgIcon:" + iconId);
    }

}
