using UnityEngine;

namespace Peldevio
{
    /// <summary>
    /// Unity App utilities
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Gets the open URL. If the app was openend with some URL provided, this
        /// will return *this* URL on any subsequent call. Use it only once or to
        /// restore the URL in case there are mutations.
        /// </summary>
        public static string OpenUrl
        {
            // Each read calls into Java again, so the same opening URL is returned on every
            // access.
            get
            {
                return retrieveOpenUrl();
            }
        }

        /// <summary>
        /// Load the URL in the open game actitvity.
        /// </summary>
        /// <returns>The URL.</returns>
        private static string retrieveOpenUrl()
        {
            // The native side may return null; it is normalized to an empty string so callers
            // never see null.
            return jc.CallStatic<string>("OpenedByUrl") ?? string.Empty;
        }

        //======================================
        // Private and Protected
        //======================================
        /// <summary>
        /// The android native class providing the intent information
        /// </summary>
        private static AndroidJavaClass jc = new AndroidJavaClass("com.calvorio.appinfo.IntentInfo");
    }
}
