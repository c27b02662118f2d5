// Stand-in for Unity's Resources (engine not available): Load reads <dataPath>/Resources/<path> (as named, or with
// .txt or .prefab added) in the plain text form of AssetBundle and gives its first object, kept until
// UnloadUnusedAssets lets go of what was loaded.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			if (!s_Loaded.TryGetValue(path, out asset) || asset == null)
			{
				asset = null;
				string file = Path.Combine(Application.dataPath, "Resources", path);
				foreach (string name in new[] { file, file + ".txt", file + ".prefab" })
					if (File.Exists(name))
					{
						List<Object> all = AssetBundle.Build(File.ReadAllText(name));
						asset = all.Count > 0 ? all[0] : null;
						break;
					}
				s_Loaded[path] = asset;
			}
			if (asset is T found) return found;
			return asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T)) ? (T)(Object)go.GetComponent(typeof(T)) : null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			s_Loaded.Clear();
			return new AsyncOperation(true);
		}

		internal static void Reset() { s_Loaded.Clear(); }
	}
}
