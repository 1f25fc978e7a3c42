// Stand-in for Unity's engine: Application (old level-loading calls included), Screen, SystemInfo, Caching.
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer,
		LinuxEditor
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// Settable here and put back to LAN by Engine.Reset; read-only in Unity.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// Always LinuxPlayer, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// A folder under the temp dir.
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}

		// Build index of the active scene.
		public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name, -1, LoadSceneMode.Single);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(null, index, LoadSceneMode.Single);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.RequestLoad(name, -1, LoadSceneMode.Additive);
		}

		public static void LoadLevelAdditive(int index)
		{
			Engine.RequestLoad(null, index, LoadSceneMode.Additive);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.RequestLoad(name, -1, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Engine.RequestLoad(null, index, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return Engine.RequestLoad(name, -1, LoadSceneMode.Additive);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 1920; } }

		public static int height { get { return 1080; } }
	}

	public static class SystemInfo
	{
		// MB
		public static int systemMemorySize { get { return 4096; } }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}
}
