using System;
using System.Text;
using UnityEngine;

namespace Peldevio.Build
{
    /// <summary>
    /// Presents environment information in Unity Environment.
    /// </summary>
    public class UnityBuildPresenter : IBuildPresenter
    {
        /// <summary>
        /// The name of the Presenter
        /// </summary>
        public const string Name = "UnityBuildPresenter";

        /// <summary>
        /// The presenter of unity's engine specific details
        /// </summary>
        public class UnityPresenter : MonoBehaviour
        {
            /// <summary>
            /// Gets the singleton instance
            /// </summary>
            /// <value>the singleton instance.</value>
            public static UnityBuildPresenter.UnityPresenter Instance
            {
                get
                {
                    // Lookup is by object name, so any scene object named "UnityBuildPresenter" is
                    // reused; if it lacks this component the getter returns null.
                    var go = GameObject.Find(UnityBuildPresenter.Name);
                    if (go == null)
                    {
                        go = new GameObject(UnityBuildPresenter.Name);
                        go.AddComponent<UnityBuildPresenter.UnityPresenter>();
                        // Keeps the overlay alive across scene loads so it is created only once
                        // per run.
                        DontDestroyOnLoad(go);
                    }
                    return go.GetComponent<UnityBuildPresenter.UnityPresenter>();
                }
            }

            /// <summary>
            /// Determines whether to show debug information
            /// </summary>
            private bool show;

            /// <summary>
            /// Cached debug information to don't have to calculated for each frame
            /// </summary>
            private string debugInfo;

            /// <summary>
            /// Initializes debug overlay
            /// </summary>
            /// <param name="config">Config from build service.</param>
            public void Init(IBuildConfig config)
            {
                // The overlay only draws for development configs; the string is built once here
                // rather than each frame.
                show = config.IsDevelopment;
                if (show)
                {
                    debugInfo = buildDebugString(config);
                }
            }

            /// <summary>
            /// Draw gui to screen
            /// </summary>
            private void OnGUI()
            {
                if (show)
                {
                    var scrW = Screen.width;
                    var scrH = Screen.height;
                    // A new style is allocated on every OnGUI call, which runs at least once per
                    // frame while shown.
                    var style = new GUIStyle();

                    style.alignment = TextAnchor.LowerRight;
                    style.normal.textColor = Color.white;
                    // A 200 by 30 pixel box in the bottom-right corner; longer text is clipped.
                    GUI.Label(new Rect(scrW - 200, scrH - 30, 200, 30), debugInfo, style);
                }
            }

            /// <summary>
            /// Cache build information
            /// </summary>
            /// <returns>The debug string.</returns>
            /// <param name="config">Config.</param>
            private string buildDebugString(IBuildConfig config)
            {
                return new StringBuilder()
                  .Append(config.Name)
                  .Append(" ")
                  .Append(AppConfig.Version.ToString()).ToString();
            }
        }

        /// <summary>
        /// The Unity Environment marker
        /// </summary>
        /// <param name="config">Config.</param>
        public void Init(IBuildConfig config)
        {
            // Creates the overlay object on first use.
            UnityPresenter.Instance.Init(config);
        }
    }
}
