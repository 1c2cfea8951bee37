/*
 * Loads textures and sprites out of AssetBundles through three caches. Texture and sprite requests
 * are keyed by bundle path plus asset name. Their loaders first ask the bundle cache for the
 * bundle, then start a coroutine that reads the named asset from it. A bundle is opened only when
 * its path exists on disk or the prebundled resolver reports it, and the open also runs as a
 * coroutine on the injected starter. Bundle opens and asset reads each keep a counter that lets at
 * most two run at once; Reset drops the asset caches and unloads the bundles unless a bundle load
 * is still pending.
 */
using System;
using System.Collections;
using Peldevio.Async;
using Peldevio.Logging;
using UnityEngine;
using Logger = Peldevio.Logging.Logger;
using Object = UnityEngine.Object;

namespace Assets.Services
{
    /// <summary>
    ///     Implementation responsible for loading content from within a application by using
    ///     <see cref="AssetBundle" />s. Realization is decoupled into two different phases.
    ///     <para>
    ///         The first phase is getting the asset path and to check if it is available. Downloaded content will be prefferd
    ///         over bundled sources.
    ///     </para>
    ///     <para>
    ///         The second phase is to load the <see cref="AssetBundle" /> into memory and to retrieve a content item from
    ///         it. This differentiation will be handled by the <see cref="IAssetLoader" /> interface.
    ///     </para>
    /// </summary>
    public sealed class UnityAssetLoader : IAssetLoader
    {
        /// <summary>
        /// Each limit counts requests that are already past their WaitUntil gate. With a limit of
        /// 2, a third request polls every frame until one of the first two finishes.
        /// </summary>
        private const int MaxConcurrentBundleLoadRequests = 2;
        private const int MaxConcurrentAssetLoadRequests = 2;

        private readonly Logger logger = new Logger("UnityAssetsLoader");

        private readonly Cache<AssetCacheKey, Sprite> spriteCache;
        private readonly Cache<AssetCacheKey, Texture2D> textureCache;

        private readonly Cache<string, AssetBundle> bundleCache;
        private int concurrentAssetLoadRequests;
        private int concurrentBundleLoadRequests;

        public UnityAssetLoader()
        {
            // Each cache is handed the private loader that matches its key and value types, and it
            // calls that loader with the key and a completion callback.
            bundleCache = new Cache<string, AssetBundle>(loadBundle);
            textureCache = new Cache<AssetCacheKey, Texture2D>(loadTexture);
            spriteCache = new Cache<AssetCacheKey, Sprite>(loadSprite);
        }

        [Inject]
        public ICoroutineStarter CoroutineStarter { get; set; }

        [Inject]
        public PrebundledAssetsResolver PrebundledAssets { get; set; }

        /// <summary>
        /// The plain file system is checked first and the prebundled resolver second, so a
        /// downloaded file wins when both hold the path. The same string is later passed unchanged
        /// to AssetBundle.LoadFromFileAsync.
        /// </summary>
        public bool IsAvailable(string bundlePath)
        {
            return availableInDownloadedAssets(bundlePath) || availableInPrebundledAssets(bundlePath);
        }

        /// <summary>
        ///     Loads a particular text asset. This function blocks until the file is loaded into memory. Use it only for loading
        ///     small files!
        /// </summary>
        /// <returns>The text within the file.</returns>
        /// <param name="path">Path to the asset.</param>
        public string LoadText(string path)
        {
            // This spins on the calling thread until the request reports done, so the thread is
            // held for the whole read.
            var www = new WWW(path);
            while (!www.isDone)
            {
            }

            return www.text;
        }

        public void LoadTexture(string bundlePath, string textureName, Action<Texture2D> callback)
        {
            // The callback fires only when both the bundle and the asset load succeed. A missing
            // bundle or asset ends with a logged warning and no call.
            var key = new AssetCacheKey(bundlePath, textureName);
            textureCache.Get(key, tex => callback(tex));
        }

        public void LoadSprite(string bundlePath, string spriteName, Action<Sprite> callback)
        {
            var key = new AssetCacheKey(bundlePath, spriteName);
            spriteCache.Get(key, sprite => callback(sprite));
        }

        public void Reset()
        {
            textureCache.Clear();
            spriteCache.Clear();

            // While a bundle load is in flight, the bundles stay loaded and cached, so only the
            // asset caches are emptied.
            if (bundleCache.IsPending)
            {
                return;
            }

            // Unload(false) frees each bundle's own data but keeps assets already loaded from it,
            // so textures and sprites handed out earlier stay usable.
            bundleCache.ForEach(bundle => bundle.Unload(false));
            bundleCache.Clear();
        }

        private bool availableInPrebundledAssets(string streamingPath)
        {
            return PrebundledAssets.Available(streamingPath);
        }

        private bool availableInDownloadedAssets(string downloadedPath)
        {
            return System.IO.File.Exists(downloadedPath);
        }

        private void loadBundle(string bundlePath, Action<AssetBundle> done)
        {
            // An unavailable path returns without calling done, so the waiting texture or sprite
            // request never completes.
            if (!IsAvailable(bundlePath))
            {
                return;
            }

            CoroutineStarter.Add(executeLoadBundle(bundlePath, done));
        }

        private void loadTexture(AssetCacheKey key, Action<Texture2D> done)
        {
            // The asset coroutine starts only once the bundle cache delivers a bundle; T is
            // inferred as Texture2D from done.
            bundleCache.Get(key.BundlePath, bundle => CoroutineStarter.Add(executeLoadAsset(bundle, key.AssetName, done)));
        }

        private void loadSprite(AssetCacheKey key, Action<Sprite> done)
        {
            bundleCache.Get(key.BundlePath, bundle => CoroutineStarter.Add(executeLoadAsset(bundle, key.AssetName, done)));
        }

        private IEnumerator executeLoadBundle(string assetPath, Action<AssetBundle> done)
        {
            logger.Log(() => "Loading bundle from: " + assetPath);

            // limit number of concurrent requests
            yield return new WaitUntil(() => concurrentBundleLoadRequests < MaxConcurrentBundleLoadRequests);
            concurrentBundleLoadRequests++;
            var bundleLoadRequest = AssetBundle.LoadFromFileAsync(assetPath);
            yield return bundleLoadRequest;
            var bundle = bundleLoadRequest.assetBundle;
            logger.Log(() => "Finished loading bundle: " + assetPath);
            // The counter drops right after the request finishes and before the null check, so a
            // failed open still frees its slot.
            concurrentBundleLoadRequests--;

            if (bundle == null)
            {
                logger.Warn("Failed to load AssetBundle!");
                yield break;
            }

            done(bundle);
        }

        private IEnumerator executeLoadAsset<T>(AssetBundle bundle, string assetName, Action<T> callback)
            where T : class
        {
            logger.Log(() => "Loading asset from bundle " + bundle + " with name " + assetName);

            // limit number of concurrent requests
            yield return new WaitUntil(() => concurrentAssetLoadRequests < MaxConcurrentAssetLoadRequests);
            concurrentAssetLoadRequests++;
            var assetLoadRequest = bundle.LoadAssetAsync<T>(assetName);
            yield return assetLoadRequest;
            // The as-cast turns a missing asset, or one of another type, into null, which then
            // takes the warning path.
            var asset = assetLoadRequest.asset as T;
            concurrentAssetLoadRequests--;

            if (asset == null)
            {
                logger.Warn("Failed to load texture!");
                yield break;
            }

            callback(asset);
        }

        /// <summary>
        /// Value key for the asset caches: two keys with equal bundle path and asset name compare
        /// equal and hash alike, so they count as the same key.
        /// </summary>
        private sealed class AssetCacheKey
        {
            public readonly string BundlePath;
            public readonly string AssetName;

            public AssetCacheKey(string bundlePath, string assetName)
            {
                BundlePath = bundlePath;
                AssetName = assetName;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                // The exact type check keeps equality symmetric; because the class is sealed, it
                // only rejects objects of other types.
                return obj.GetType() == GetType() && equals((AssetCacheKey)obj);
            }

            private bool equals(AssetCacheKey other)
            {
                return string.Equals(BundlePath, other.BundlePath) && string.Equals(AssetName, other.AssetName);
            }

            public override int GetHashCode()
            {
                // unchecked lets the multiply by 397 wrap on overflow instead of throwing. A null
                // string adds 0, so a key with both parts null hashes to 0.
                unchecked
                {
                    return ((BundlePath != null ? BundlePath.GetHashCode() : 0) * 397)
                           ^ (AssetName != null ? AssetName.GetHashCode() : 0);
                }
            }
        }
    }
}
