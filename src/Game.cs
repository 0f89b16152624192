/*
 * Top-level controller that owns the UI panels and a state machine switching among the main menu,
 * pass selection, play and result screens. Awake stores the static Instance and initialises every
 * panel before any Start runs, so other scripts can reach panels and state through Game.Instance.
 * Each state change shows the panels for that state and hides the rest. Reaching the result state
 * records progress in GameData. PassId and GameMode identify the pass being played.
 */
using UnityEngine;
using UnityEngine.UI;


public class Game : MonoBehaviour
{

    [SerializeField]
    MainUI mainUI;
    [SerializeField]
    PlayUI playUI;
    [SerializeField]
    SelPassUI selPassUI;
    [SerializeField]
    ResultUI resultUI;

    [SerializeField]
    HelpUI helpUI;

    [SerializeField]
    BgHandleUI bgHandelUI;

    [SerializeField]
    Button rewardBtn;

    [SerializeField]
    Button selBgCellbtn;

    public int PassId { get; private set; }


    public GameMode GameMode { get; set; }

    /// <summary>
    /// Read by BgGrid each frame so that board taps are accepted only in the play state.
    /// </summary>
    GameState curGameState = GameState.GameState_mainUI;
    public GameState GameState { get { return curGameState; } }

    public PlayUI PlayUI { get { return playUI; } }

    public MainUI MainUI { get { return mainUI; } }

    public SelPassUI SelPassUI { get { return selPassUI; } }

    public ResultUI ResultUI { get { return resultUI; } }

    public HelpUI HelpUI { get { return helpUI; } }

    public BgHandleUI BgHandelUI { get { return bgHandelUI; } }


    /// <summary>
    /// Set by BeginGame and used once by the next pass-selection screen, then cleared.
    /// </summary>
    bool isChangePassPos = false;

    void Awake()
    {
        Instance = this;
        this.curGameState = GameState.GameState_mainUI;
        this.MainUI.Init();
        this.PlayUI.Init();
        this.SelPassUI.Init();
        this.ResultUI.Init();
        this.HelpUI.Init();
        this.bgHandelUI.Init();
    }
    void Start()
    {
        GotoMainUI();
        GameData.OpenAll();
    }


    public void RewardEvent()
    {
        AdsManager.Instance.PlayAds(AdsType.AdsType_csj_RewardVideo, 2);
    }

    // 看完广告回调
    public void FinishRewardShow()
    {
        // Loads the answer list for the pass currently in PassId.
        this.playUI.GetAnswerList(this.PassId);
    }


    // Update is called once per frame
    void Update()
    {
    }


    void SetGameState(GameState state)
    {
        this.curGameState = state;

        switch (state)
        {
            case GameState.GameState_mainUI:
                {
                    AdsManager.Instance.Ready();
                    this.MainUI.Show();
                    this.SelPassUI.Hide();
                    this.PlayUI.Hide();
                    this.ResultUI.Hide();
                    this.HelpUI.Hide();
                    this.bgHandelUI.Hide();
                }
                break;
            case GameState.GameState_selPassUI:
                {

                    AdsManager.Instance.Ready();
                    this.MainUI.Hide();
                    this.SelPassUI.Show();
                    this.PlayUI.Hide();
                    this.ResultUI.Hide();
                    this.HelpUI.Hide();
                    this.bgHandelUI.Hide();
                    this.SelPassUI.UpdateScrollCells(this.isChangePassPos);
                    this.isChangePassPos = false;
                }
                break;
            case GameState.GameState_playUI:
                {

                    AdsManager.Instance.Ready();
                    // Passes 1 to 6 hide the reward and background-select buttons, and both
                    // buttons show from pass 7 on.
                    var pass = 6;
                    if (this.PassId <= pass)
                    {
                        this.rewardBtn.gameObject.SetActive(false);
                        this.selBgCellbtn.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.selBgCellbtn.gameObject.SetActive(true);
                        this.rewardBtn.gameObject.SetActive(true);
                    }

                    this.MainUI.Hide();
                    this.SelPassUI.Hide();
                    this.PlayUI.Show();
                    this.ResultUI.Hide();
                    this.HelpUI.Hide();
                    this.bgHandelUI.Hide();
                }
                break;
            case GameState.GameState_resultUI:
                {
                    // Saves PassId + 1 as reached progress; e.g. winning pass 4 stores 5 if that
                    // is above the saved value and within the mode's total. PlayUI is not hidden
                    // in this state.
                    GameData.CompletePoints(this.GameMode, this.PassId + 1);
                    this.MainUI.Hide();
                    this.SelPassUI.Hide();
                    this.ResultUI.Show();
                    this.HelpUI.Hide();
                    this.bgHandelUI.Hide();
                }
                break;
            default:
                break;
        }
    }

    public void OpenSelbgIconUI()
    {
        this.bgHandelUI.Show();
    }

    public void GotoMainUI()
    {
        SetGameState(GameState.GameState_mainUI);
    }

    public void GotoSelPassUI()
    {
        SetGameState(GameState.GameState_selPassUI);
    }
    public void GotoPlayUI()
    {
        SetGameState(GameState.GameState_playUI);

    }

    public void GotoNextPlayUI()
    {
        int maxPassSize = GlobaleData.GetTotalPassSize(this.GameMode);
        // At the last pass nothing happens, so PassId never goes past the mode's total.
        if (this.PassId < maxPassSize)
        {
            this.PassId += 1;
            this.GotoPlayUI();
        }
    }

    public void GotoResultUI()
    {
        SetGameState(GameState.GameState_resultUI);
    }

    public void BeginGame()
    {
        this.GameMode = GameMode.GameMode_001;
        // Makes the next selection screen call UpdateScrollCells with true, once.
        this.isChangePassPos = true;
        this.GotoSelPassUI();
    }

    public void PlayPass(int passId)
    {
        this.PassId = passId;
        this.GotoPlayUI();
    }


    public void WinEvent()
    {
        this.GotoResultUI();
    }


    public void OpenHelpUI()
    {
        this.HelpUI.Show();
    }

    public void CloseHelpUI()
    {
        this.HelpUI.Hide();
    }

    public static Game Instance;
}
