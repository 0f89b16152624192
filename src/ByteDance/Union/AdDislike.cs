/*
 * Lets managed code drive an Android Java ad object's dislike feature: each method calls the Java
 * method of the same name through AndroidJavaObject.Call, and the listener is first wrapped in a
 * DislikeInteractionCallback before it is passed across.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 可添加dislike 负反馈区域，可点击关闭并显示原因
    /// </summary>
    public sealed class AdDislike
    {
        private readonly AndroidJavaObject ad;

        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }

        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            var finalCallback = new DislikeInteractionCallback(listener);
            ad.Call("setDislikeInteractionCallback", finalCallback);
        }
    }
}
