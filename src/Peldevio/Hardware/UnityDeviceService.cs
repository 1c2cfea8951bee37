/*
 * Reports device facts by reading Unity's Screen, SystemInfo and Application values on each
 * access, with several fixed answers: HidesRetina is false, LowMemory is true, the client type is
 * mobile_hires and the platform is Android. Camera data is the only value computed ahead of time:
 * PostConstruct asks the Android Camera class for a camera count, so HasCamera and NumCameras stay
 * false and zero until it has run.
 */
using System;
using UnityEngine;
using Peldevio.Network;
using System.Text;
using Peldevio.I18n;

namespace Peldevio.Hardware
{
    /// <summary>
    /// Unity device service.
    /// </summary>
    public sealed class UnityDeviceService : IDeviceService
    {
        #region implemented abstract members of IDeviceService

        public UnityDeviceService()
        {
        }

        public bool HasCamera { get; private set; }

        public int NumCameras { get; private set; }

        public int ScreenWidth
        {
            get { return Screen.width; }
        }

        public int ScreenHeight
        {
            get { return Screen.height; }
        }

        public string DeviceModel
        {
            get
            {
                // A null or empty model name is replaced by a fixed placeholder, so callers always
                // receive text.
                if (String.IsNullOrEmpty(SystemInfo.deviceModel))
                {
                    return "unknown_device";
                }
                return SystemInfo.deviceModel;
            }
        }

        public bool HidesRetina
        {
            get { return false; }
        }

        public int ScreenSleepTimeout
        {
            get { return Screen.sleepTimeout; }
            set { Screen.sleepTimeout = value; }
        }

        public MobileClientType ClientType
        {
            get {
                return MobileClientType.mobile_hires;
            }
        }

        public bool LowMemory
        {
            get { return true; }
        }

        public string UniqueIdentifier
        {
            get
            {
                // Joins the platform name and Unity's device identifier, giving for example
                // Unity/Android- followed by that identifier.
                return new StringBuilder("Unity/")
                    .Append(Application.platform.ToString()).Append("-")
                    .Append(SystemInfo.deviceUniqueIdentifier).ToString();
            }
        }

        public string UserAgent
        {
            get
            {
                return new UserAgentBuilder("Unity", AppConfig.Version.ToString(), SystemInfo.operatingSystem)
                    .Append("Unity", Application.unityVersion)
                    .Append(ClientType.ToString())
                    .ToString();
            }
        }

        public string Platform
        {
            get
            {
                return "Android";
            }
        }

        #endregion

        [PostConstruct]
        public void PostConstruct()
        {
            checkForCamera();
        }

        private void checkForCamera()
        {
            HasCamera = false;
            // Calls the Android Camera class; this throws where no Java runtime exists, and then no
            // camera is reported.
            try
            {
                using (var cameraClass = new AndroidJavaClass("android.hardware.Camera"))
                {
                    NumCameras = cameraClass.CallStatic<int>("getNumberOfCameras");
                }
            }
            catch (Exception)
            {
                return;
            }
            // This line is reached only when the call succeeded; a count of zero still leaves
            // HasCamera false.
            HasCamera = NumCameras > 0;
        }
    }
}
