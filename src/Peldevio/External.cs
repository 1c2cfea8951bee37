/*
 * Passes a URL to Unity's Application.OpenURL for the platform to open.
 */
using UnityEngine;

namespace Peldevio
{
    public static class External
    {
        public static void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }
    }
}
