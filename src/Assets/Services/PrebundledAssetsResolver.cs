using System;
using UnityEngine;

namespace Assets.Services
{
    /// <summary>
    /// Knows which assets ship inside the app, where File.Exists cannot look: the build lists them,
    /// one streaming assets name a line, in the text resource "PrebundledAssets".
    /// </summary>
    public class PrebundledAssetsResolver
    {
        private string[] names;

        public bool Available(string streamingPath)
        {
            if (names == null)
            {
                var list = Resources.Load<TextAsset>("PrebundledAssets");
                names = list == null ? new string[0] : list.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            }
            return Array.Exists(names, name => streamingPath.EndsWith("/" + name));
        }
    }
}
