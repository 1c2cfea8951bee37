// Stand-in for UnityEngine's AssetBundle (engine not available here): only the members src/ calls.
// A bundle file is read as bytes; its assets are blank placeholders named as asked.
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        byte[] bytes;

        /// <summary>Done on the next frame; assetBundle is null when the file can't be read.</summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest();
            Frames.Post(() =>
            {
                if (File.Exists(path)) request.assetBundle = new AssetBundle { name = Path.GetFileName(path), bytes = File.ReadAllBytes(path) };
                request.isDone = true;
            });
            return request;
        }

        /// <summary>Done on the next frame with a blank asset of type T (null when T is no engine asset type).</summary>
        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            var request = new AssetBundleRequest();
            Frames.Post(() =>
            {
                if (bytes != null) request.asset = Blank(typeof(T), name);
                request.isDone = true;
            });
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            bytes = null;
        }

        static Object Blank(Type type, string name)
        {
            if (type == typeof(GameObject)) return GameObject.Placeholder(name, null, true);
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract || typeof(Component).IsAssignableFrom(type)) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
