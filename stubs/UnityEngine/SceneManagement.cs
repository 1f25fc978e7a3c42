// Stand-in for Unity's engine: UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode).
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	internal sealed class SceneData
	{
		public readonly string name;
		public readonly int buildIndex;

		public SceneData(string name, int buildIndex)
		{
			this.name = name;
			this.buildIndex = buildIndex;
		}
	}

	public struct Scene
	{
		readonly SceneData data;

		internal Scene(SceneData data)
		{
			this.data = data;
		}

		internal SceneData Data { get { return data; } }

		public string name { get { return data == null ? null : data.name; } }

		public int buildIndex { get { return data == null ? -1 : data.buildIndex; } }

		public bool isLoaded { get { return data != null && Engine.loadedScenes.Contains(data); } }

		public bool IsValid()
		{
			return data != null;
		}

	}

	public static class SceneManager
	{
		public static int sceneCount { get { return Engine.loadedScenes.Count; } }

		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName, -1, LoadSceneMode.Single);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Engine.RequestLoad(sceneName, -1, mode);
		}

		// Synchronous: the scene's objects are destroyed at once.
		public static bool UnloadScene(string sceneName)
		{
			return Engine.UnloadNow(GetSceneByName(sceneName).Data);
		}

		public static Scene GetActiveScene()
		{
			return new Scene(Engine.activeScene);
		}

		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded)
				throw new ArgumentException("SceneManager.SetActiveScene failed; scene '" + scene.name + "' is not loaded and therefore cannot be set active");
			Engine.activeScene = scene.Data;
			return true;
		}

		public static Scene GetSceneAt(int index)
		{
			return new Scene(Engine.loadedScenes[index]);
		}

		public static Scene GetSceneByName(string name)
		{
			foreach (SceneData s in Engine.loadedScenes)
			{
				if (s.name == name)
					return new Scene(s);
			}
			return new Scene(null);
		}

		// An empty scene added to the loaded ones.
		public static Scene CreateScene(string sceneName)
		{
			if (GetSceneByName(sceneName).IsValid())
				throw new ArgumentException("A scene named '" + sceneName + "' already exists.");
			SceneData s = new SceneData(sceneName, -1);
			Engine.loadedScenes.Add(s);
			return new Scene(s);
		}

		public static void MoveGameObjectToScene(GameObject go, Scene scene)
		{
			if (go.transform.parent != null)
				throw new ArgumentException("Gameobject is not a root in a scene");
			// The target scene is not checked here, so an invalid Scene leaves the object with no
			// scene data, whereas Unity throws ArgumentException for a scene that is not valid.
			go.sceneData = scene.Data;
		}
	}
}
