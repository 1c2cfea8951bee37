/*
 * Maps asset names to remote URLs and local paths. URLs come from the boot config, with the boot
 * server prefixed when a value does not start with "http". Local paths point into
 * persistentDataPath or into the app's streaming assets.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Assets.Services
{
    public sealed class UnityLocationResolver : ILocationResolver
    {
        [Inject]
        public global::Models.Boot.Config BootConfig { get; set; }

        public string ManifestUrl()
        {
            var manifest = BootConfig.assets.manifest;

            if (!manifest.StartsWith("http"))
            {
                manifest = AppConfig.Build.CurrentConfig.BootServer + manifest;
            }

            return manifest;
        }

        public string AssetUrl(string name)
        {
            var host = BootConfig.assets.host;
            // Example: a host of "files" becomes BootServer + "files/" + name. The slash test
            // looks at the host value, so a host ending in / gets no second slash.
            var url = new StringBuilder(host);

            if (!host.StartsWith("http"))
            {
                url.Insert(0, AppConfig.Build.CurrentConfig.BootServer);
            }

            if (!host.EndsWith("/"))
            {
                url.Append("/");
            }

            url.Append(name);

            return url.ToString();
        }

        public string ManifestPath()
        {
            return Path.Combine(downloadToPath, AppConfig.Assets.ManifestFile);
        }

        public string AssetPath(string name)
        {
            var downloadPath = DownloadedAssetsPath(name);
            // A downloaded copy is preferred over the streaming asset of the same name.
            return File.Exists(downloadPath) ? downloadPath : StreamingAssetsPath(name);
        }

        public string StreamingAssetsPath(string name)
        {
            if (Path.IsPathRooted(name))
            {
                // Path.Combine returns a rooted second argument on its own, so leading slashes are
                // stripped to keep the name under the streaming assets base.
                name = name.TrimStart('/', '\\');
            }

            var path = Path.Combine(streamingAssetsPath, name);

            if (path.EndsWith(".unity"))
            {
                // Example: "level.unity" becomes "level.unity3d".
                path += "3d";
            }

            return path;
        }

        public string DownloadedAssetsPath(string name)
        {
            return Path.Combine(downloadToPath, name);
        }

        private string downloadToPath => Application.persistentDataPath;

        private string streamingAssetsPath => "jar:file://" + Application.dataPath + "!/assets/";
    }
}
