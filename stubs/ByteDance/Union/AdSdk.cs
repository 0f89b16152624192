// Stand-in for the CSJ ad SDK (ByteDance.Union), besides src/ByteDance/Union/AdDislike.cs, which is
// the game's. No network and no real ads: a load hands the listener a new ad for its slot at once,
// and showing an ad reports its events as a watched ad would.
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public static class SDK
    {
        public static AdNative CreateAdNative()
        {
            return new AdNative();
        }
    }

    public enum AdOrientation
    {
        Horizontal,
    }

    public sealed class AdSlot
    {
        internal string RewardName;
        internal int RewardAmount;
        internal int AdCount = 1;

        public sealed class Builder
        {
            readonly AdSlot slot = new AdSlot();

            /// <summary>
            /// This stub drops the code id, while the SDK's builder keeps it for the slot it
            /// builds. The deep-link, size, user id, media extra and orientation setters likewise
            /// discard their arguments here.
            /// </summary>
            public Builder SetCodeId(string codeId)
            {
                return this;
            }

            public Builder SetSupportDeepLink(bool support)
            {
                return this;
            }

            public Builder SetImageAcceptedSize(int width, int height)
            {
                return this;
            }

            public Builder SetExpressViewAcceptedSize(float width, float height)
            {
                return this;
            }

            public Builder SetRewardName(string name)
            {
                this.slot.RewardName = name;
                return this;
            }

            public Builder SetRewardAmount(int amount)
            {
                this.slot.RewardAmount = amount;
                return this;
            }

            public Builder SetUserID(string userId)
            {
                return this;
            }

            public Builder SetMediaExtra(string extra)
            {
                return this;
            }

            public Builder SetOrientation(AdOrientation orientation)
            {
                return this;
            }

            public Builder SetAdCount(int count)
            {
                this.slot.AdCount = count;
                return this;
            }

            public AdSlot Build()
            {
                return this.slot;
            }
        }
    }

    public sealed class AdNative
    {
        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            listener.OnRewardVideoAdLoad(new RewardVideoAd(adSlot));
            listener.OnRewardVideoCached();
        }

        public void LoadFullScreenVideoAd(AdSlot adSlot, IFullScreenVideoAdListener listener)
        {
            listener.OnFullScreenVideoAdLoad(new FullScreenVideoAd());
            listener.OnFullScreenVideoCached();
        }

        public void LoadExpressInterstitialAd(AdSlot adSlot, IExpressAdListener listener)
        {
            List<ExpressAd> ads = new List<ExpressAd>();
            for (int i = 0; i < adSlot.AdCount; i++)
            {
                ads.Add(NativeAdManager.Instance().Add(new ExpressAd()));
            }
            listener.OnExpressAdLoad(ads);
        }
    }

    /// <summary>
    /// Showing reports show, complete, the reward of its slot verified, and close.
    /// </summary>
    public sealed class RewardVideoAd
    {
        /// <summary>
        /// Set by a test's own call: the next video shown is closed by the player before its end,
        /// so it reports only show and close.
        /// </summary>
        public static bool CloseNextEarly;

        readonly AdSlot slot;
        IRewardAdInteractionListener listener;

        internal RewardVideoAd(AdSlot slot)
        {
            this.slot = slot;
        }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Nothing is downloaded here.
        /// </summary>
        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }

        public void ShowRewardVideoAd()
        {
            this.listener.OnAdShow();
            if (CloseNextEarly)
            {
                CloseNextEarly = false;
                this.listener.OnAdClose();
                return;
            }
            this.listener.OnVideoComplete();
            this.listener.OnRewardVerify(true, this.slot.RewardAmount, this.slot.RewardName);
            this.listener.OnAdClose();
        }
    }

    /// <summary>
    /// Showing reports show, complete and close.
    /// </summary>
    public sealed class FullScreenVideoAd
    {
        IFullScreenVideoAdInteractionListener listener;

        public void SetFullScreenVideoAdInteractionListener(IFullScreenVideoAdInteractionListener listener)
        {
            this.listener = listener;
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }

        public void ShowFullScreenVideoAd()
        {
            this.listener.OnAdShow();
            this.listener.OnVideoComplete();
            this.listener.OnAdClose();
        }
    }

    public sealed class ExpressAd
    {
        public int handle;

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }
    }

    public sealed class ExpressRewardVideoAd
    {
    }

    public sealed class ExpressFullScreenVideoAd
    {
    }

    /// <summary>
    /// Holds the loaded express ads by handle; shows and destroys them.
    /// </summary>
    public sealed class NativeAdManager
    {
        static readonly NativeAdManager instance = new NativeAdManager();
        readonly Dictionary<int, ExpressAd> ads = new Dictionary<int, ExpressAd>();
        int lastHandle;

        public static NativeAdManager Instance()
        {
            return instance;
        }

        internal ExpressAd Add(ExpressAd ad)
        {
            ad.handle = ++this.lastHandle;
            this.ads[ad.handle] = ad;
            return ad;
        }

        public void ShowExpressInterstitialAd(AndroidJavaObject activity, int handle, IExpressAdInteractionListener listener)
        {
            if (this.ads.TryGetValue(handle, out ExpressAd ad))
            {
                listener.OnAdShow(ad);
                listener.OnAdClose(ad);
            }
        }

        public void DestoryExpressAd(int handle)
        {
            this.ads.Remove(handle);
        }
    }

    public sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        readonly IDislikeInteractionListener listener;

        /// <summary>
        /// This stub only holds the listener; the SDK's callback forwards dislike events from Java
        /// to it, which never happens here.
        /// </summary>
        public DislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            this.listener = listener;
        }
    }

    public interface IDislikeInteractionListener
    {
    }

    public interface IRewardVideoAdListener
    {
        void OnRewardVideoAdLoad(RewardVideoAd ad);
        void OnRewardVideoCached();
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnAdClose();
        void OnVideoComplete();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
    }

    public interface IFullScreenVideoAdListener
    {
        void OnFullScreenVideoAdLoad(FullScreenVideoAd ad);
        void OnFullScreenVideoCached();
    }

    public interface IFullScreenVideoAdInteractionListener
    {
        void OnAdShow();
        void OnAdClose();
        void OnVideoComplete();
    }

    public interface IAppDownloadListener
    {
    }

    public interface IExpressAdListener
    {
        void OnExpressAdLoad(List<ExpressAd> ads);
    }

    public interface IExpressAdInteractionListener
    {
        void OnAdShow(ExpressAd ad);
        void OnAdClose(ExpressAd ad);
    }
}
