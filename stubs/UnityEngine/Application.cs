// Stand-in for Unity's Application (engine not available). dataPath: settable; by default the variable GAME_DATA_PATH,
// else the first 002_PureMVC/Data found walking up from the working folder or the program's folder.
// persistentDataPath: settable; by default GAME_PERSISTENT_PATH, else a folder under the system's temp folder.
// The platform is LinuxPlayer. Quit sets isQuitting, which the start program watches, and saves the PlayerPrefs.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		static string s_DataPath, s_PersistentDataPath;

		public static string dataPath
		{
			get { return s_DataPath ?? (s_DataPath = FindDataPath()); }
			set { s_DataPath = value; }
		}

		public static string persistentDataPath
		{
			get
			{
				if (s_PersistentDataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
					s_PersistentDataPath = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "game-persistent") : env;
				}
				Directory.CreateDirectory(s_PersistentDataPath);
				return s_PersistentDataPath;
			}
			set { s_PersistentDataPath = value; }
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		public static bool isQuitting { get; private set; }

		public static void Quit()
		{
			isQuitting = true;
			PlayerPrefs.Save();
		}

		// No levels are built into this player: the engine's answer for a level that is not in the build.
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			Debug.LogError("Level '" + levelName + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return null;
		}

		static string FindDataPath()
		{
			string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
			if (!string.IsNullOrEmpty(env)) return env;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string path = Path.Combine(d.FullName, "002_PureMVC", "Data");
					if (Directory.Exists(path)) return path;
				}
			return Path.Combine(Directory.GetCurrentDirectory(), "Data");
		}

		internal static void Reset()
		{
			s_DataPath = s_PersistentDataPath = null;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			targetFrameRate = -1;
			backgroundLoadingPriority = ThreadPriority.Normal;
			isQuitting = false;
		}
	}
}
