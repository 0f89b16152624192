/*
 * Wraps the ByteDance.Union ad SDK so a Unity scene can preload and show ads, one ad at a time per
 * slot, of interstitial, full-screen video or reward video type. AdsManager is a MonoBehaviour
 * reached through the static Instance. In Start it builds one AdsCellInfo per slot, and its Ready
 * and PlayAds fan out to those cells. Each cell loads through its own AdNative, and the SDK calls
 * back into nested listener classes that store the loaded ad on the cell and write status text to
 * AdsManager.Instance.information. Showing consumes the stored ad, fires or defers the cell's
 * myPlayFinishEvent, and calls Ready to load a replacement, so Ready must run once before the
 * first PlayAds can show anything.
 */
using System.Collections.Generic;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One ad slot: a type and a code id fixed at construction, plus at most one loaded ad waiting to
/// be shown. Ready and Play switch on type, so a type outside the three handled cases makes both do
/// nothing.
/// </summary>
public class AdsCellInfo
{
    /// <summary>
    /// For a reward slot, invoked once the SDK verifies the reward of a watched video; for the other
    /// types, by Play right after the show request is handed to the SDK.
    /// </summary>
    public MyDelegate myPlayFinishEvent;

    AdsType type;
    string adsId;
    /// <summary>
    /// These three fields hold an ad that has loaded but not yet been shown. Only the one matching
    /// type is ever set, because Ready loads only that kind. Non-null means Play can show at once
    /// and the Load methods skip a new request.
    /// </summary>
    RewardVideoAd rewardAd;
    ExpressAd mExpressInterstitialAd;
    FullScreenVideoAd fullScreenVideoAd;
    /// <summary>
    /// Filled lazily by GetActivity.
    /// </summary>
    AndroidJavaObject activity;
    /// <summary>
    /// Backing field for the lazy AdNative property.
    /// </summary>
    AdNative adNative;
    public delegate void MyDelegate(AdsCellInfo adsCell);

    /// <summary>
    /// No load happens here; the cell starts empty until Ready is called.
    /// </summary>
    public AdsCellInfo(AdsType _type, string _adsId)
    {
        type = _type;
        adsId = _adsId;
    }

    /// <summary>
    /// Starts a load only when the slot holds no ad. The result arrives later through a listener,
    /// so the slot is not playable the moment this returns. A request still in flight is not
    /// tracked, so two Ready calls before the callback send two requests, and the later result
    /// replaces the earlier one in the field.
    /// </summary>
    public void Ready()
    {
        switch (type)
        {
            case AdsType.AdsType_csj_Intersititial:
                LoadExpressInterstitialAd();
                break;
            case AdsType.AdsType_csj_fullScreenVideoAd:
                LoadExpressFullScreenVideoAd();
                break;
            case AdsType.AdsType_csj_RewardVideo:
                LoadExpressRewardAd();
                break;
        }
    }
    /// <summary>
    /// Shows the stored ad if there is one. On an empty slot it only posts a message and does not
    /// start a load, so a failed or missing load stays empty until Ready is called again.
    /// </summary>
    public void Play()
    {
        switch (type)
        {
            case AdsType.AdsType_csj_Intersititial:
                ShowExpressInterstitialAd();
                break;
            case AdsType.AdsType_csj_fullScreenVideoAd:
                ShowExpressFullScreenVideoAd();
                break;
            case AdsType.AdsType_csj_RewardVideo:
                ShowExpressRewardAd();
                break;
        }
    }
    /// <summary>
    /// Receives the result of LoadExpressRewardAd.
    /// </summary>
    private class RewardVideoAdListener : IRewardVideoAdListener{
        AdsCellInfo adsCellInfo;

        public RewardVideoAdListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        /// <summary>
        /// Only reports the error; rewardAd is left unchanged, so after a failed first load Play
        /// reports an empty slot.
        /// </summary>
        public void OnError(int code, string message)
        {
            Debug.Log("OnRewardError: " + message);
            AdsManager.Instance.information.text =  "OnRewardError: " + message;
        }

        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            Debug.Log("OnRewardVideoAdLoad");
            AdsManager.Instance.information.text = "OnRewardVideoAdLoad";
            // The listeners are attached before the ad is stored, so they are in place by the time
            // Play can show it. The interaction listener carries this cell so OnRewardVerify can
            // fire its myPlayFinishEvent.
            ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(adsCellInfo));
            ad.SetDownloadListener(new AppDownloadListener(adsCellInfo));
            // Setting the field makes later Ready calls return early and lets ShowExpressRewardAd
            // proceed.
            adsCellInfo.rewardAd = ad;
        }
            

        

        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {
            
        }

        public void OnRewardVideoCached()
        {
            Debug.Log("OnRewardVideoCached");
           AdsManager.Instance.information.text = "OnRewardVideoCached";
        }
    }
    /// <summary>
    /// Handles a reward load with the same steps as RewardVideoAdListener, differing only in the
    /// text shown when the video is cached.
    /// </summary>
    private class ExpressRewardVideoAdListener : IRewardVideoAdListener {
        AdsCellInfo adsCellInfo;

        public ExpressRewardVideoAdListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        public void OnError(int code, string message)
        {
            Debug.Log("OnRewardError: " + message);
            AdsManager.Instance.information.text = "OnRewardError: " + message;
        }

        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            Debug.Log("OnRewardVideoAdLoad");
            AdsManager.Instance.information.text = "OnRewardVideoAdLoad";
            ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(adsCellInfo));
            ad.SetDownloadListener(new AppDownloadListener(adsCellInfo));
            adsCellInfo.rewardAd = ad;
        }

        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {

        }

        public void OnRewardVideoCached()
        {
            Debug.Log("OnExpressRewardVideoCached");
            AdsManager.Instance.information.text = "OnExpressRewardVideoCached";
        }
    }
    /// <summary>
    /// Reports playback events of a shown reward video; only OnRewardVerify acts on the cell.
    /// </summary>
    private class RewardAdInteractionListener : IRewardAdInteractionListener
    {
        AdsCellInfo adsCellInfo;

        public RewardAdInteractionListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        public void OnAdShow()
        {
            Debug.Log("rewardVideoAd show");
            AdsManager.Instance.information.text = "rewardVideoAd show";
        }

        public void OnAdVideoBarClick()
        {
            Debug.Log("rewardVideoAd bar click");
            AdsManager.Instance.information.text = "rewardVideoAd bar click";
        }

        public void OnAdClose()
        {
            Debug.Log("rewardVideoAd close");
            AdsManager.Instance.information.text = "rewardVideoAd close";
        }

        public void OnVideoComplete()
        {
            Debug.Log("rewardVideoAd complete");
            AdsManager.Instance.information.text = "rewardVideoAd complete";
        }

        public void OnVideoError()
        {
            Debug.Log("rewardVideoAd error");
            AdsManager.Instance.information.text = "rewardVideoAd error";
        }

        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {
            string verifyInfo = "verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName;
            Debug.Log(verifyInfo);
            AdsManager.Instance.information.text = verifyInfo;
            // The callback runs only when the SDK reports the reward as verified; with
            // rewardVerify false, the amount and name are just displayed. Example: a verified call
            // with amount 3 on csjRewardVideo2 runs RewardEvent2 once.
            if (rewardVerify && adsCellInfo.myPlayFinishEvent != null)
                adsCellInfo.myPlayFinishEvent(adsCellInfo);
        }
    }
    
    void LoadExpressRewardAd()
    {
        // Keeps an already loaded ad rather than replacing it.
        if (rewardAd != null)
        {
            Debug.Log("广告已经加载");
            AdsManager.Instance.information.text = "广告已经加载";
            return;
        }
        // Requests a horizontal reward video for this slot's code id. The reward name and amount
        // travel with the request, and the values the SDK reports back reach OnRewardVerify.
        AdSlot adSlot = new AdSlot.Builder()
           .SetCodeId(adsId)
           .SetSupportDeepLink(true)
           .SetImageAcceptedSize(1080, 1920)
           .SetRewardName("金币") //奖励的名称
           .SetRewardAmount(3)   //奖励的数量
           .SetUserID("user123")//用户id,必传参数
           .SetMediaExtra("media_extra") //附加参数，可选
           .SetOrientation(AdOrientation.Horizontal) //必填参数，期望视频的播放方向：AdOrientation.HORIZONTAL 或 AdOrientation.VERTICAL
           .Build();
        // The listener gets this cell so it can store the loaded ad on it.
        AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener(this));
    }
    
    void ShowExpressRewardAd()
    {
        if (rewardAd == null)
        {
            Debug.Log("请先加载广告");
            AdsManager.Instance.information.text = "请先加载广告";
            return;
        }

        rewardAd.ShowRewardVideoAd();
        // Clearing the field is what lets the Ready below pass the guard in LoadExpressRewardAd.
        // If the field stayed set, the shown ad would remain stored and no new one would load.
        rewardAd = null;
        // The reward is granted by OnRewardVerify, not here.
        // Starts preloading the next ad straight away, so the slot is usually ready for the
        // following Play.
        Ready();
    }
    
    /// <summary>
    /// Same guard-then-load pattern as the reward slot, without reward fields.
    /// FullScreenVideoAdListener stores the result in fullScreenVideoAd.
    /// </summary>
    void LoadExpressFullScreenVideoAd()
    {
        if (fullScreenVideoAd != null)
            return;
        AdSlot adSlot = new AdSlot.Builder()
           .SetCodeId(adsId)
           .SetSupportDeepLink(true)
           .SetImageAcceptedSize(1080, 1920)
           .SetOrientation(AdOrientation.Horizontal)//必填参数，期望视频的播放方向：AdOrientation.HORIZONTAL 或 AdOrientation.VERTICAL
           .Build();
        AdNative.LoadFullScreenVideoAd(adSlot, new FullScreenVideoAdListener(this));
    }
    
    void ShowExpressFullScreenVideoAd()
    {
        if (fullScreenVideoAd == null)
        {
            Debug.Log("请先加载广告");
            AdsManager.Instance.information.text = "请先加载广告";
            return;
        }

        fullScreenVideoAd.ShowFullScreenVideoAd();
        fullScreenVideoAd = null;
        // Unlike the reward slot, the callback fires right after the show request and is not tied
        // to OnVideoComplete or OnSkippedVideo. AdsManager sets no callback on its full-screen
        // cell.
        if (this.myPlayFinishEvent != null)
            this.myPlayFinishEvent(this);
        // Starts loading a replacement; the guard allows it because the field was cleared above.
        Ready();
    }
    /// <summary>
    /// Stores a loaded full-screen video on the cell, with the same steps as
    /// FullScreenVideoAdListener.
    /// </summary>
    private class ExpressFullScreenVideoAdListener : IFullScreenVideoAdListener
    {
        AdsCellInfo adsCellInfo;

        public ExpressFullScreenVideoAdListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        public void OnError(int code, string message)
        {
            Debug.Log("OnFullScreenError: " + message);
            AdsManager.Instance.information.text = "OnFullScreenError: " + message;

        }

        public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad)
        {
            Debug.Log("OnFullScreenAdLoad");
            AdsManager.Instance.information.text = "OnFullScreenAdLoad";
            ad.SetFullScreenVideoAdInteractionListener(new FullScreenAdInteractionListener(adsCellInfo));
            ad.SetDownloadListener(new AppDownloadListener(adsCellInfo));
            adsCellInfo.fullScreenVideoAd = ad;
        }

        public void OnExpressFullScreenVideoAdLoad(ExpressFullScreenVideoAd ad)
        {

        }

        public void OnFullScreenVideoCached()
        {
            Debug.Log("OnFullScreenVideoCached");
            AdsManager.Instance.information.text = "OnFullScreenVideoCached";

        }
    }
    /// <summary>
    /// Result of LoadExpressFullScreenVideoAd. On load it wires the interaction and download
    /// listeners and then stores the ad; an error is only reported, leaving the slot empty.
    /// </summary>
    private class FullScreenVideoAdListener : IFullScreenVideoAdListener
    {
        AdsCellInfo adsCellInfo;

        public FullScreenVideoAdListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        public void OnError(int code, string message)
        {
            Debug.Log("OnFullScreenError: " + message);
            AdsManager.Instance.information.text = "OnFullScreenError: " + message;

        }

        public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad)
        {
            Debug.Log("OnFullScreenAdLoad");
            AdsManager.Instance.information.text = "OnFullScreenAdLoad";
            ad.SetFullScreenVideoAdInteractionListener(new FullScreenAdInteractionListener(adsCellInfo));
            ad.SetDownloadListener(new AppDownloadListener(adsCellInfo));
            adsCellInfo.fullScreenVideoAd = ad;
        }

        public void OnExpressFullScreenVideoAdLoad(ExpressFullScreenVideoAd ad)
        {

        }

        public void OnFullScreenVideoCached()
        {
            Debug.Log("OnFullScreenVideoCached");
            AdsManager.Instance.information.text = "OnFullScreenVideoCached";

        }
    }
    /// <summary>
    /// Only displays full-screen playback events; it grants nothing and does not change the cell.
    /// </summary>
    private class FullScreenAdInteractionListener : IFullScreenVideoAdInteractionListener
    {
        AdsCellInfo adsCellInfo;

        public FullScreenAdInteractionListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        public void OnAdShow()
        {
            Debug.Log("fullScreenVideoAd show");
            AdsManager.Instance.information.text = "fullScreenVideoAd show";

        }

        public void OnAdVideoBarClick()
        {
            Debug.Log("fullScreenVideoAd bar click");
            AdsManager.Instance.information.text = "fullScreenVideoAd bar click";

        }

        public void OnAdClose()
        {
            Debug.Log("fullScreenVideoAd close");
            AdsManager.Instance.information.text = "fullScreenVideoAd close";

        }

        public void OnVideoComplete()
        {
            Debug.Log("fullScreenVideoAd complete");
            AdsManager.Instance.information.text = "fullScreenVideoAd complete";

        }

        public void OnVideoError()
        {
            Debug.Log("fullScreenVideoAd OnVideoError");
            AdsManager.Instance.information.text = "fullScreenVideoAd OnVideoError";

        }

        public void OnSkippedVideo()
        {
            Debug.Log("fullScreenVideoAd OnSkippedVideo");
            AdsManager.Instance.information.text = "fullScreenVideoAd skipped";

        }
    }
    /// <summary>
    /// Looks up UnityPlayer.currentActivity through the Android Java bridge on first use and caches
    /// it on this cell. The interstitial show call needs it as the host activity.
    /// </summary>
    public AndroidJavaObject GetActivity()
    {
        if (activity == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        return activity;
    }
    void LoadExpressInterstitialAd()
    {
        if (mExpressInterstitialAd != null)
            return;
        // Asks for one express interstitial with a 300 by 600 view size; ExpressAdListener keeps
        // the first ad of the returned list.
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(adsId)
            .SetExpressViewAcceptedSize(300, 600)
            .SetSupportDeepLink(true)
            .SetAdCount(1)
            .SetImageAcceptedSize(1080, 1920)
            .Build();
        AdNative.LoadExpressInterstitialAd(adSlot, new ExpressAdListener(this, 2));
    }

   

    void ShowExpressInterstitialAd()
    {
        if (mExpressInterstitialAd == null)
        {
            Debug.Log("请先加载广告");
            AdsManager.Instance.information.text = "请先加载广告";
            return;
        }

        // The 1 is only echoed in this listener's log lines.
        ExpressAdInteractionListener mExpressAdInteractionListener = new ExpressAdInteractionListener(this, 1);
        mExpressInterstitialAd.SetDownloadListener(new AppDownloadListener(this));
        // Unlike the video types, the interstitial is shown through NativeAdManager using the
        // native handle and the Android activity, not through a method on the ad object.
        NativeAdManager.Instance().ShowExpressInterstitialAd(GetActivity(), mExpressInterstitialAd.handle, mExpressAdInteractionListener); //AndroidJavaObject类型的activity
        // The handle was passed to the show call and is destroyed when the ad closes. Only the
        // managed reference is dropped here, so a new one can be loaded.
        mExpressInterstitialAd = null;
        // As with the full-screen slot, the callback fires as soon as the show request is made.
        if (this.myPlayFinishEvent != null)
            this.myPlayFinishEvent(this);
        Ready();
    }

    /// <summary>
    /// Displays download and install progress for ads that promote an app; it holds the cell but
    /// never changes it.
    /// </summary>
    private class AppDownloadListener : IAppDownloadListener
    {
        AdsCellInfo adsCellInfo;

        public AppDownloadListener(AdsCellInfo info)
        {
            adsCellInfo = info;
        }

        public void OnIdle()
        {
        }
        public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载中，点击下载区域暂停");
            AdsManager.Instance.information.text = "下载中，点击下载区域暂停";

        }

        public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载暂停，点击下载区域继续");
            AdsManager.Instance.information.text = "下载暂停，点击下载区域继续";

        }

        public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载失败，点击下载区域重新下载");
            AdsManager.Instance.information.text = "下载失败，点击下载区域重新下载";

        }

        public void OnDownloadFinished(long totalBytes, string fileName, string appName)
        {
            Debug.Log("下载完成，点击下载区域重新下载");
            AdsManager.Instance.information.text = "下载完成，点击下载区域重新下载";

        }

        public void OnInstalled(string fileName, string appName)
        {
            Debug.Log("安装完成，点击下载区域打开");
            AdsManager.Instance.information.text = "安装完成，点击下载区域打开";

        }
    }
    /// <summary>
    /// Load result for express interstitials; constructing it already writes to the status text.
    /// </summary>
    private class ExpressAdListener : IExpressAdListener
    {
        AdsCellInfo adsCellInfo;
        int type;//1.横幅 2.插屏
        public ExpressAdListener(AdsCellInfo info, int type)
        {
            adsCellInfo = info;
            this.type = type;
            AdsManager.Instance.information.text = "ExpressAdListener";
        }

        public void OnError(int code, string message)
        {
            Debug.Log("onExpressAdError: " + message);
            AdsManager.Instance.information.text = "onExpressAdError";

        }

        public void OnExpressAdLoad(List<ExpressAd> ads)
        {
            Debug.Log("OnExpressAdLoad");
            AdsManager.Instance.information.text = "OnExpressAdLoad";

            var adsEnumerator = ads.GetEnumerator();
            // Only the first ad is kept. An empty list leaves mExpressInterstitialAd null, so Play
            // will report that nothing is loaded.
            if (adsEnumerator.MoveNext())
            {
                adsCellInfo.mExpressInterstitialAd = adsEnumerator.Current;
            }
        }
    }
    /// <summary>
    /// Logs express ad events; its only action is freeing the native ad on close.
    /// </summary>
    private class ExpressAdInteractionListener : IExpressAdInteractionListener
    {
        AdsCellInfo adsCellInfo;
        int type;
        public ExpressAdInteractionListener(AdsCellInfo info, int type)
        {
            adsCellInfo = info;
            this.type = type;
        }

        public void OnAdClicked(ExpressAd ad)
        {
            Debug.Log("express OnAdClicked,type:" + type);
        }

        public void OnAdShow(ExpressAd ad)
        {
            Debug.Log("express OnAdShow,type:" + type);
        }

        public void OnAdViewRenderError(ExpressAd ad, int code, string message)
        {
            Debug.Log("express OnAdViewRenderError,type:" + type);
        }

        public void OnAdViewRenderSucc(ExpressAd ad, float width, float height)
        {
            Debug.Log("express OnAdViewRenderSucc,type:" + type);
        }

        public void OnAdClose(ExpressAd ad)
        {
            Debug.Log("express OnAdClose,type:" + type);
            // The cell cleared mExpressInterstitialAd at show time, so DisposeAds cannot reach
            // this ad; this call is what releases its handle.
            NativeAdManager.Instance().DestoryExpressAd(ad.handle);
        }

    }

    /// <summary>
    /// Creates the SDK loader on this cell's first load and reuses it for every later load; each
    /// cell has its own instance.
    /// </summary>
    AdNative AdNative
    {
        get
        {
            if (adNative == null)
            {
                adNative = SDK.CreateAdNative();
            }
            return adNative;
        }
    }


    //销毁广告
    public void DisposeAds()
    {
        // The interstitial's native handle is destroyed explicitly, while the two video ads are
        // only dereferenced. Afterwards Play reports an empty slot until Ready loads again.
        if (mExpressInterstitialAd != null)
        {
            NativeAdManager.Instance().DestoryExpressAd(mExpressInterstitialAd.handle);
            mExpressInterstitialAd = null;
        }
        if (fullScreenVideoAd != null)
        {
            fullScreenVideoAd = null;
        }

        if (rewardAd != null)
        {
            rewardAd = null;
        }
           
    }

}
public class Constants
{
    /// <summary>
    /// AdsManager.Start reads csj_fullScreenVideoAd, csj_rewardVideoPosId, csj_rewardVideoPosId2
    /// and csj_rewardVideoPosId3 as the code ids of its cells.
    /// </summary>
    public static string appid = "YOUR_APP_ID";
    //Banner 广告位 id
    public static string bannerPosId = "YOUR_BANNER_POS_ID";
    //插屏广告位 id
    public static string intersititialNoVideoPosId = "YOUR_INTERSTITIAL_NO_VIDEO_POS_ID";
    //插屏广告（大图） 广告位 id
    public static string intersititialVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID";

    //插屏全屏广告（大图） 广告位 id
    public static string intersititialFullScreenVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID";
    //激励视频广告位 id
    public static string rewardVideoPosId = "YOUR_REWARD_VIDEO_POS_ID";
    //原生模板广告位 id
    public static string nativeExpressPosId = "YOUR_NATIVE_EXPRESS_POS_ID";
    //原生模板视频广告位 id
    public static string nativeExpressVideoPosId = "YOUR_NATIVE_EXPRESS_VIDEO_POS_ID";

    //插屏广告位 id
    public static string csj_InterstitialId = "0";
    //插屏全屏广告位 id
    public static string csj_fullScreenVideoAd = "YOUR_CSJ_FULLSCREEN_VIDEO_ID";
    //穿山甲激励视频广告 id
    public static string csj_rewardVideoPosId = "YOUR_CSJ_REWARD_VIDEO_ID_1";
    /// <summary>
    /// Each reward slot has its own code id, so the three reward cells load and show independently.
    /// </summary>
    public static string csj_rewardVideoPosId2 = "YOUR_CSJ_REWARD_VIDEO_ID_2";
    public static string csj_rewardVideoPosId3 = "YOUR_CSJ_REWARD_VIDEO_ID_3";

    public static string tagForLog = "GDT_UNITY_LOG";
}

/// <summary>
/// Scene component that owns the ad cells and routes requests to them. Awake publishes Instance
/// before Start builds the cells, which matters because every listener writes to
/// Instance.information.
/// </summary>
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and never cleared; if several AdsManagers exist, the last one to wake is the
    /// one used.
    /// </summary>
    public static AdsManager Instance;

    
    //穿山甲
    AdsCellInfo csjfullScreenVideoAd;
    /// <summary>
    /// The three reward cells differ only in code id and callback; PlayAds picks one by its slot
    /// argument.
    /// </summary>
    AdsCellInfo csjRewardVideo;
    AdsCellInfo csjRewardVideo2;
    AdsCellInfo csjRewardVideo3;
    /// <summary>
    /// Every listener writes its status line here, so this must be assigned before any ad callback
    /// arrives.
    /// </summary>
    [SerializeField]
    public Text information;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Requires Start to have run, since the cells are created there. The cells stay usable
    /// afterwards and can be filled again with Ready.
    /// </summary>
    public void DisposeAds()
    {
        
        csjfullScreenVideoAd.DisposeAds();
        csjRewardVideo.DisposeAds();
        csjRewardVideo2.DisposeAds();
        csjRewardVideo3.DisposeAds();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The full-screen cell gets no myPlayFinishEvent, so its Play shows the ad with no
        // follow-up.
        csjfullScreenVideoAd = new AdsCellInfo(AdsType.AdsType_csj_fullScreenVideoAd, Constants.csj_fullScreenVideoAd);
        csjRewardVideo = new AdsCellInfo(AdsType.AdsType_csj_RewardVideo, Constants.csj_rewardVideoPosId);
        csjRewardVideo.myPlayFinishEvent = RewardEvent1;//这里要根据实际类型初始化
        csjRewardVideo2 = new AdsCellInfo(AdsType.AdsType_csj_RewardVideo, Constants.csj_rewardVideoPosId2);
        csjRewardVideo2.myPlayFinishEvent = RewardEvent2;//这里要根据实际类型初始化
        csjRewardVideo3 = new AdsCellInfo(AdsType.AdsType_csj_RewardVideo, Constants.csj_rewardVideoPosId3);
        csjRewardVideo3.myPlayFinishEvent = RewardEvent3;//这里要根据实际类型初始化
        // No load is started here; the ads load only once Ready is called.
        Debug.Log("init ads");
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Runs after the first reward slot's video is verified; it only logs.
    /// </summary>
    public void RewardEvent1(AdsCellInfo cellInfo)
    {
        Debug.Log("观看完毕过关视频");
    }

    public void RewardEvent2(AdsCellInfo cellInfo)
    {
        // Unlocks the background once the reward video has been watched and verified.
        Game.Instance.BgHandelUI.UnLockBgIcon();
        
        Debug.Log("观看完毕解锁背景视频");
    }

    public void RewardEvent3(AdsCellInfo cellInfo)
    {
        // Reveals the answer through the game once the third reward slot's video is verified.
        Game.Instance.FinishRewardShow();
        
        Debug.Log("获取答案景视频");
    }

    /// <summary>
    /// Loads all four cells. Slots that already hold an ad are skipped by their own guards, so
    /// calling this again only fills empty ones. Calling it before Start would reach null cells.
    /// </summary>
    public void Ready()
    {
        //预加载所以广告
        csjfullScreenVideoAd.Ready();
        csjRewardVideo.Ready();
        csjRewardVideo2.Ready();
        csjRewardVideo3.Ready();
    }

    /// <summary>
    /// slot picks the reward slot: 0 is the first, 1 unlocks a background, 2 reveals the answer.
    /// Any other value, and the interstitial type, do nothing.
    /// </summary>
    public void PlayAds(AdsType type, int slot=0)
    {
        // Example: PlayAds(AdsType.AdsType_csj_RewardVideo, 2) plays csjRewardVideo3, and once the
        // SDK verifies the reward, RewardEvent3 calls Game.Instance.FinishRewardShow. The slot
        // value is ignored for the full-screen type.
        if(type == AdsType.AdsType_csj_Intersititial)
        {

        }
        else if(type == AdsType.AdsType_csj_fullScreenVideoAd)
        {
            csjfullScreenVideoAd.Play();
        }
        else if(type == AdsType.AdsType_csj_RewardVideo && slot == 0)
        {
            csjRewardVideo.Play();
        }
        else if (type == AdsType.AdsType_csj_RewardVideo && slot == 1)
        {
            csjRewardVideo2.Play();
        }
        else if (type == AdsType.AdsType_csj_RewardVideo && slot == 2)
        {
            csjRewardVideo3.Play();
        }
    }
    public void CloseAds()
    {
        Debug.Log("closeAds");
        // Dropping every loaded ad means the next PlayAds on any slot shows nothing until Ready
        // runs again.
        DisposeAds();
    }


}
