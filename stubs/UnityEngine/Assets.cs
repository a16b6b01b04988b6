// Stand-in for Unity's WWW and asset bundles. There is no network: a local file is read, anything else
// fails with an error. A stand-in bundle file is text: its first line names the main asset, a
// GameObject, and each further line a child of it.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public sealed class WWW
    {
        readonly int _frame;
        readonly string _text, _error;

        WWW(string url)
        {
            _frame = Time.frameCount;
            var path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (!Path.IsPathRooted(path))
                _error = "Cannot connect to destination host " + url;
            else if (!File.Exists(path))
                _error = "Couldn't open file " + path;
            else
                _text = File.ReadAllText(path);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        /// <summary>Done on the frame after the request.</summary>
        public bool isDone { get { return Time.frameCount > _frame; } }
        public float progress { get { return isDone ? 1 : 0; } }
        public string error { get { return isDone ? _error : null; } }
        public AssetBundle assetBundle { get { return isDone && _error == null ? new AssetBundle(_text) : null; } }
    }

    public sealed class AssetBundle : Object
    {
        static GameObject _assets;

        internal AssetBundle(string text)
        {
            // Assets live under an inactive holder, out of the scene, as prefabs do.
            if (_assets == null)
            {
                _assets = new GameObject("Assets");
                _assets.SetActive(false);
            }
            var lines = text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            var main = new GameObject(lines[0]);
            main.transform.parent = _assets.transform;
            foreach (var child in lines.Skip(1))
                new GameObject(child).transform.parent = main.transform;
            mainAsset = main;
        }

        public Object mainAsset { get; private set; }

        public AssetBundleRequest LoadAsync(string name, Type type)
        {
            return new AssetBundleRequest { asset = mainAsset.name == name && type.IsInstanceOfType(mainAsset) ? mainAsset : null };
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
