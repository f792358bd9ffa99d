// Stand-in for the Unity engine's Resources (UnityEngine); not the engine.
// There are no resources: Load gives a blank prefab (an inactive-in-scene asset GameObject named
// after the path's last part), the same one for the same path.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> Loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (path == null) return null;
            lock (Loaded)
            {
                if (Loaded.TryGetValue(path, out var go) && go) return go;
                int slash = path.LastIndexOf('/');
                go = new GameObject(slash >= 0 ? path.Substring(slash + 1) : path) { isAsset = true, isPlaceholder = true };
                Loaded[path] = go;
                return go;
            }
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.isDoneValue = true;
            return op;
        }
    }
}
