/*
 * Updates local assets in two steps. FetchMissingFiles downloads the manifest, compares each
 * listed file of the requested types with what the loader finds and the version stored in
 * PlayerPrefs, then downloads the files that differ one at a time. Info reports Prepare, Start,
 * Download and Finish, or Error on a failure. The load methods map a type and key to a path under
 * that type's folder.
 */
using System;
using System.IO;
using Assets.Models;
using Peldevio;
using Peldevio.Collections;
using UnityEngine;

namespace Assets.Services
{
    /// <summary>
    /// Keeps the downloaded assets up to date with the server's manifest and loads them. The
    /// manifest lists each file under its type's folder with a version; a file is fetched when it
    /// is missing or its version changed.
    /// </summary>
    public class AssetManager : IAssetManager
    {
        /// <summary>
        /// Each file's version is stored under this prefix plus its manifest name, and is written
        /// only after that file downloads.
        /// </summary>
        private const string VersionKey = "asset_version:";

        [Inject] public ILocationResolver Locations { get; set; }
        [Inject] public IFileDownloader Downloader { get; set; }
        [Inject] public IAssetLoader Loader { get; set; }

        public DownloadInfo Info { get; } = new DownloadInfo();

        public void FetchMissingFiles(params AssetType[] types)
        {
            Info.Change(DownloadState.Prepare, 0f);
            // Progress of the manifest download itself is ignored; only its completion starts the
            // comparison.
            Downloader.Download(Locations.ManifestUrl(), Locations.ManifestPath(), _ => { }, () => fetch(types), fail);
        }

        public void GetTexture(AssetType type, string bundleKey, string textureName, Action<Texture2D> done)
        {
            Loader.LoadTexture(path(type, bundleKey), textureName, done);
        }

        public void GetSprite(AssetType type, string bundleKey, string spriteName, Action<Sprite> done)
        {
            Loader.LoadSprite(path(type, bundleKey), spriteName, done);
        }

        /// <summary>
        /// The loader reads through a URL, so a downloaded file is given as file://.
        /// </summary>
        public string GetText(AssetType type, string key)
        {
            var file = path(type, key);
            return Loader.LoadText(file.Contains("://") ? file : "file://" + file);
        }

        public bool IsAvailable(AssetType type, string key)
        {
            return Loader.IsAvailable(path(type, key));
        }

        public void RemoveAll()
        {
            Loader.Reset();
            foreach (var folder in new[] { AppConfig.Assets.Paths.babel, AppConfig.Assets.Paths.config, AppConfig.Assets.Paths.images })
            {
                Downloader.RemoveDirectory(Locations.DownloadedAssetsPath(folder));
            }
        }

        private static string folder(AssetType type)
        {
            switch (type)
            {
                case AssetType.Config: return AppConfig.Assets.Paths.config;
                case AssetType.StickerImages: return AppConfig.Assets.Paths.images;
                default: return AppConfig.Assets.Paths.babel;
            }
        }

        private string path(AssetType type, string key)
        {
            return Locations.AssetPath(folder(type) + key);
        }

        private void fetch(AssetType[] types)
        {
            var manifest = Json.Deserialize(File.ReadAllText(Locations.ManifestPath())) as Dictionary<string, object>;
            var files = manifest == null ? null : manifest.Get("files") as Dictionary<string, object>;
            if (files == null)
            {
                fail();
                return;
            }

            var missing = new List<string>();
            files.ForEach((name, version) =>
            {
                // A file belongs to a requested type when its name starts with that type's folder,
                // so the folder names act as prefixes of the manifest's keys.
                var wanted = Array.Exists(types, type => name.StartsWith(folder(type)));
                // A file already present is still fetched again when its stored version differs,
                // compared as strings; for example, a stored "3" against a manifest value of 4.
                if (wanted && (!Loader.IsAvailable(Locations.AssetPath(name)) || PlayerPrefs.GetString(VersionKey + name) != version.ToString()))
                {
                    missing.Add(name);
                }
            });

            // With nothing to fetch, Finish is reported at once without a Start.
            if (missing.IsEmpty)
            {
                Info.Change(DownloadState.Finish, 1f);
                return;
            }
            Info.Change(DownloadState.Start, 0f);
            download(missing, 0, files);
        }

        private void download(List<string> names, int index, Dictionary<string, object> files)
        {
            if (index == names.Count)
            {
                Info.Change(DownloadState.Finish, 1f);
                return;
            }
            var name = names[index];
            // Overall progress counts the finished files plus this file's fraction; for example,
            // the third of four files at half done gives (2 + 0.5) / 4 = 0.625.
            Downloader.Download(Locations.AssetUrl(name), Locations.DownloadedAssetsPath(name),
                progress => Info.Change(DownloadState.Download, (index + progress) / names.Count),
                () =>
                {
                    // The version is saved only after the file arrives, so a failed download is
                    // retried on the next fetch.
                    PlayerPrefs.SetString(VersionKey + name, files[name].ToString());
                    download(names, index + 1, files);
                },
                fail);
        }

        private void fail()
        {
            // An error keeps the last percentage, so a progress display stays where it stopped.
            Info.Change(DownloadState.Error, Info.Percentage);
        }
    }
}
