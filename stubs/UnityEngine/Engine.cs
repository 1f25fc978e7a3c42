// Stand-in for Unity's engine: Engine, the host's side of the stand-in (not a Unity API).
// It holds the objects and scenes, runs frames, builds registered scenes and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>
		/// Every frame lasts exactly this much game time before Time.timeScale, unlike Unity, whose
		/// frame time is measured and varies from frame to frame.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		// Every Debug.Log / print line (also written to stdout).
		public static readonly List<string> Log = new List<string>();

		// Set by Application.Quit().
		public static bool QuitRequested;

		public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<SceneData> loadedScenes = new List<SceneData>();
		internal static SceneData activeScene;
		internal static readonly SceneData DontDestroyScene = new SceneData("DontDestroyOnLoad", -1);

		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilders = new List<Action>();
		static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		static readonly Stack<BuildFrame> builds = new Stack<BuildFrame>();

		class BuildFrame
		{
			public SceneData scene;
			public bool template;
			public readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		}

		// A fresh engine: everything gone without messages, time, input, prefs and log cleared.
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			loadedScenes.Clear();
			activeScene = null;
			sceneNames.Clear();
			sceneBuilders.Clear();
			prefabs.Clear();
			templates.Clear();
			builds.Clear();
			pending.Clear();
			coroutines.Clear();
			invokes.Clear();
			inEndPhase = false;
			Time.Reset();
			Input.Reset();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			PlayerPrefs.Clear();
			PlayerPrefs.FilePath = "playerprefs.json";
			AudioListener.volume = 1f;
			Log.Clear();
			QuitRequested = false;
		}

		// Build index = order of registration (first = 0).
		public static void RegisterScene(string name, Action build)
		{
			int i = sceneNames.IndexOf(name);
			if (i >= 0)
			{
				sceneBuilders[i] = build;
				return;
			}
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		// Resources path, e.g. "CarsPrefab/Nissan_370z"; build fills the given root.
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			prefabs[path] = build;
			templates.Remove(path);
		}

		// One frame of FrameTime seconds, scaled by Time.timeScale.
		public static void Frame()
		{
			Time.Advance(FrameTime);
			Input.NextFrame();
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour mb in list)
			{
				if (!mb.started && Runnable(mb))
				{
					mb.started = true;
					IEnumerator routine = Call(mb, "Start", null) as IEnumerator;
					if (routine != null)
						StartCoroutine(mb, routine, null);
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (mb.started && Runnable(mb))
					Call(mb, "Update", null);
			}
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour mb in list)
			{
				if (mb.started && Runnable(mb))
					Call(mb, "LateUpdate", null);
			}
			RunCoroutines(true);
			EndOfFrame();
		}

		// Frames at 30 a second for that much game time.
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
				Frame();
		}

		// Calls the message on every MonoBehaviour of an active target, private methods included
		// (OnTriggerEnter/Stay/Exit(Collider), OnCollisionEnter(Collision): the physics engine's part).
		public static void Send(GameObject target, string message, object arg)
		{
			if (target == null || !target.activeInHierarchy)
				return;
			SendToAll(target, message, arg);
		}

		static bool Runnable(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.owner.activeInHierarchy && InScene(mb.owner);
		}

		internal static bool InScene(GameObject go)
		{
			SceneData sd = go.SceneOf();
			return sd != null && (sd == DontDestroyScene || loadedScenes.Contains(sd));
		}

		// Objects of loaded scenes and DontDestroyOnLoad ones, in creation order.
		internal static List<GameObject> LiveObjects()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && InScene(go))
					live.Add(go);
			}
			return live;
		}

		internal static SceneData ActiveSceneOrDefault()
		{
			if (activeScene == null)
			{
				activeScene = new SceneData("Untitled", -1);
				loadedScenes.Add(activeScene);
			}
			return activeScene;
		}

		// The scene being built, or the active scene; none while a prefab template is built.
		internal static SceneData SceneForNewObject()
		{
			if (builds.Count > 0)
				return builds.Peek().scene;
			return ActiveSceneOrDefault();
		}

		// Runs a builder; components it adds wake when it returns, in creation order.
		static void Build(SceneData scene, bool template, Action builder)
		{
			BuildFrame frame = new BuildFrame();
			frame.scene = scene;
			frame.template = template;
			builds.Push(frame);
			try
			{
				builder();
			}
			finally
			{
				builds.Pop();
			}
			if (!template && builds.Count > 0 && !builds.Peek().template)
			{
				builds.Peek().pending.AddRange(frame.pending);
				return;
			}
			foreach (MonoBehaviour mb in frame.pending)
				mb.pendingAwake = false;
			if (template)
				return;
			foreach (MonoBehaviour mb in frame.pending)
			{
				if (!mb.destroyed && !mb.awoken && mb.owner.activeInHierarchy && InScene(mb.owner))
					Wake(mb);
			}
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform))
				return null;
			if (type == typeof(RectTransform))
				return MakeRectTransform(go);
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (go.GetComponent(req.m_Type0) == null)
					AddComponent(go, req.m_Type0);
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs what a script's field initialisers throw and keeps the component, those fields unset.
				Debug.LogException(e.InnerException);
				c = (Component)RuntimeHelpers.GetUninitializedObject(type);
				type.BaseType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(c, null);
			}
			c.owner = go;
			go.components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				behaviours.Add(mb);
				if (builds.Count > 0)
				{
					mb.pendingAwake = true;
					builds.Peek().pending.Add(mb);
				}
				else if (go.activeInHierarchy && InScene(go))
				{
					Wake(mb);
				}
			}
			return c;
		}

		static RectTransform MakeRectTransform(GameObject go)
		{
			Transform old = go.transformComponent;
			RectTransform rt = old as RectTransform;
			if (rt != null)
				return rt;
			rt = new RectTransform();
			rt.owner = go;
			rt.localPosition = old.localPosition;
			rt.localRotation = old.localRotation;
			rt.localScale = old.localScale;
			rt.parentTransform = old.parentTransform;
			if (old.parentTransform != null)
				old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rt;
			foreach (Transform child in old.children)
			{
				child.parentTransform = rt;
				rt.children.Add(child);
			}
			go.components[0] = rt;
			go.transformComponent = rt;
			old.destroyed = true;
			return rt;
		}

		internal static GameObject PrefabTemplate(string path)
		{
			GameObject root;
			if (templates.TryGetValue(path, out root))
				return root;
			Action<GameObject> build;
			if (!prefabs.TryGetValue(path, out build))
				return null;
			Build(null, true, delegate
			{
				root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				root.prefabBuild = build;
				build(root);
			});
			templates[path] = root;
			return root;
		}

		// Only prefab templates (Resources.Load of a registered prefab) can be copied here.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject template = original as GameObject;
			if (template == null && original is Component)
				template = ((Component)original).gameObject;
			if (template == null || template.prefabBuild == null)
				throw new NotSupportedException("Instantiate: only prefabs registered with Engine.RegisterPrefab can be copied (" + original.name + ")");
			SceneData scene = builds.Count > 0 ? builds.Peek().scene : ActiveSceneOrDefault();
			GameObject clone = null;
			Build(scene, false, delegate
			{
				clone = new GameObject(template.name + "(Clone)");
				template.prefabBuild(clone);
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			});
			if (original is Component)
				return clone.GetComponent(original.GetType());
			return clone;
		}

		// Loads take effect at the end of the frame; an unknown scene logs Unity's error and loads nothing.
		internal static AsyncOperation RequestLoad(string name, int buildIndex, LoadSceneMode mode)
		{
			int index = name != null ? sceneNames.IndexOf(name) : buildIndex;
			if (index < 0 || index >= sceneNames.Count)
			{
				if (name != null)
					Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				else
					Debug.LogError("Scene with build index: " + buildIndex + " couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			Pending p = new Pending();
			p.deferred = inEndPhase;
			// The load is built all at once at the end of the frame that asked for it, or of the
			// next frame if asked while that end phase runs, and op is finished then; Unity
			// spreads an async load over later frames.
			p.load = delegate { LoadNow(index, mode, op); };
			pending.Add(p);
			return op;
		}

		static void LoadNow(int index, LoadSceneMode mode, AsyncOperation op)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.destroyed && go.transform.parent == null && loadedScenes.Contains(go.sceneData))
						DestroyGameObject(go);
				}
				loadedScenes.Clear();
				activeScene = null;
				Time.LevelLoaded();
			}
			SceneData scene = new SceneData(sceneNames[index], index);
			loadedScenes.Add(scene);
			if (activeScene == null)
				activeScene = scene;
			Build(scene, false, sceneBuilders[index]);
			op.Finish();
			SendToEveryone("OnLevelWasLoaded", index);
		}

		// Destroys the scene's objects at once and drops it from the loaded list.
		internal static bool UnloadNow(SceneData scene)
		{
			if (scene == null || !loadedScenes.Contains(scene))
				return false;
			if (loadedScenes.Count == 1)
			{
				Debug.LogError("Unloading the last loaded scene " + scene.name + " is not supported.");
				return false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && go.sceneData == scene)
					DestroyGameObject(go);
			}
			loadedScenes.Remove(scene);
			if (activeScene == scene)
				activeScene = loadedScenes[0];
			return true;
		}
	}
}
