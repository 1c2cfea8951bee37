// Stand-in for UnityEngine's AndroidJavaClass (engine and device not available here): answers the calls src/ makes
// as the device would; any other call does nothing and returns the default.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        /// <summary>The URL the app was opened with (the Player's --url); null when none.</summary>
        public static string LaunchUrl;

        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object answer = null;
            if (className == "com.calvorio.appinfo.IntentInfo" && methodName == "OpenedByUrl") answer = LaunchUrl;
            else if (className == "android.hardware.Camera" && methodName == "getNumberOfCameras") answer = 1;
            return answer is T ? (T)answer : default(T);
        }

        public void Dispose()
        {
        }
    }
}
