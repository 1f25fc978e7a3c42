// Stand-in for Unity's engine: GameObject.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformComponent;
		internal SceneData sceneData;       // meaningful on roots only; see SceneOf
		internal Action<GameObject> prefabBuild; // set on a prefab template
		bool active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transformComponent = new Transform();
			transformComponent.owner = this;
			components.Add(transformComponent);
			sceneData = Engine.SceneForNewObject();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return transformComponent; } }

		public GameObject gameObject { get { return this; } }

		internal SceneData SceneOf()
		{
			return transformComponent.root.gameObject.sceneData;
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transformComponent.parent;
				return active && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool before = activeInHierarchy;
			active = value;
			if (activeInHierarchy != before)
				Engine.ActivationChanged(this, !before);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			return Engine.AddComponent(this, type);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		// Depth first, this object first; inactive objects are skipped unless includeInactive.
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return default(T);
			T own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in transformComponent.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null)
					return found;
			}
			return default(T);
		}

		// This object first, then its parents; inactive objects are skipped.
		public T GetComponentInParent<T>()
		{
			for (Transform t = transformComponent; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy)
					continue;
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		// To every script of the object; an error is logged when none has the method.
		public void SendMessage(string methodName, object value)
		{
			if (!Engine.SendToAll(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Over active objects of loaded scenes and DontDestroyOnLoad ones.
		public static GameObject Find(string name)
		{
			// Names are compared whole here, whereas Unity's Find treats a name containing '/' as
			// a path through the hierarchy.
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.activeInHierarchy && go.name == name)
					return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.activeInHierarchy && go.tag == tag)
					return go;
			}
			return null;
		}
	}
}
