using System;
using System.Collections;
using System.IO;
using Peldevio.Async;
using Peldevio.Logging;
using UnityEngine;
using UnityEngine.Networking;
using Logger = Peldevio.Logging.Logger;

namespace Assets.Services
{
    public sealed class UnityCachedTextureLoader
    {
        private const string CacheDirectory = "cachedTextures";
        /// <summary>
        /// Three hours: files whose creation time is earlier than now minus this span are deleted
        /// by CleanUpCache.
        /// </summary>
        private static readonly TimeSpan CacheExpiry = new TimeSpan(3, 0, 0);
        private readonly Logger logger = new Logger("UnityCachedTextureLoader");

        public void CleanUpCache()
        {
            if (!Directory.Exists(dataPath))
            {
                return;
            }

            // Example: a file created four hours ago falls before the cutoff and is removed, while
            // one created two hours ago is kept.
            var obsoleteBefore = DateTime.Now.Subtract(CacheExpiry);
            tryRemoveObsoleteFiles(obsoleteBefore);
        }

        public void Load(string url, Action<Texture2D> callback, bool useFileCache = true)
        {
            // A null or empty URL returns without calling the callback.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            if (useFileCache)
            {
                tryLoadFromCacheThenRemote(url, callback);
            }
            else
            {
                loadUrl(url, callback);
            }
        }

        public void Clear()
        {
            if (!Directory.Exists(dataPath))
            {
                return;
            }

            logger.Log(() => "Delete directory: " + dataPath);
            Directory.Delete(dataPath, true);
        }

        private void tryLoadFromCacheThenRemote(string url, Action<Texture2D> callback)
        {
            var cacheKey = calcCacheKey(url);
            var localPath = calcLocalPath(cacheKey);

            // Only existence is checked here, since age is handled by CleanUpCache; an old file is
            // served until that runs.
            if (File.Exists(localPath))
            {
                logger.Log(() => "Using file cache for: " + url + " (" + cacheKey + ")");
                loadUrl("file://" + localPath, callback);
            }
            else
            {
                logger.Log(() => "No file cache present");
                CoroutineStarter.Instance.Add(lazyLoadTexture(url, false, handler =>
                {
                    // The bytes are written before the callback runs. A write failure is only
                    // logged, so the caller still gets the texture.
                    tryWriteFile(localPath, handler.data);
                    callback(handler.texture);
                }));
            }
        }

        private void loadUrl(string url, Action<Texture2D> callback)
        {
            CoroutineStarter.Instance.Add(lazyLoadTexture(url, false, handler => callback(handler.texture)));
        }

        private IEnumerator lazyLoadTexture(string url, bool readable, Action<DownloadHandlerTexture> callback)
        {
            logger.Log(() => "Loading: " + url);

            using (var www = UnityWebRequestTexture.GetTexture(url))
            {
                // Every call in this class passes false for readable, so the texture is created
                // without script access to its pixels.
                var handler = new DownloadHandlerTexture(readable);
                www.downloadHandler = handler;

                yield return www.SendWebRequest();

                // Network errors and status codes of 400 or more only log a warning and skip the
                // callback. The using block disposes the request in every case.
                if (www.isNetworkError)
                {
                    logger.Warn(www.error);
                }
                else if (www.responseCode >= 400)
                {
                    logger.Warn("Status: ", www.responseCode, "for", url);
                }
                else
                {
                    callback(handler);
                }
            }
        }

        private void tryWriteFile(string path, byte[] bytes)
        {
            logger.Log(() => "Write to file cache: " + path);

            try
            {
                if (!Directory.Exists(dataPath))
                {
                    Directory.CreateDirectory(dataPath);
                }

                File.WriteAllBytes(path, bytes);
            }
            catch (Exception exception)
            {
                logger.Warn("Exception while writing file", exception.ToString());
            }
        }

        private void tryRemoveObsoleteFiles(DateTime obsoleteBefore)
        {
            try
            {
                // One try wraps the whole loop, so the first file that fails to be read or deleted
                // stops the remaining files from being checked.
                Directory.GetFiles(dataPath).ForEach(path =>
                {
                    var creationTime = File.GetCreationTime(path);
                    if (creationTime >= obsoleteBefore)
                    {
                        return;
                    }

                    logger.Log(() => "Remove expired file: " + path);
                    File.Delete(path);
                });
            }
            catch (Exception exception)
            {
                logger.Warn("Execption while removing file", exception.ToString());
            }
        }

        private static string calcCacheKey(string url)
        {
            // X8 formats the int hash as eight uppercase hex digits: a hash of 255 gives 000000FF
            // and -1 gives FFFFFFFF. URLs with the same hash share one file.
            return string.Format("{0:X8}", url.GetHashCode());
        }

        private static string calcLocalPath(string cacheKey)
        {
            return Path.Combine(dataPath, cacheKey);
        }

        private static string dataPath => Path.Combine(Application.persistentDataPath, CacheDirectory);
    }
}
