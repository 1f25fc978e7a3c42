// Stand-in for Unity's engine: the Engine's message, coroutine, invoke and end-of-frame machinery.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		const double Epsilon = 1e-5;

		class Pending
		{
			public Object destroy;
			public Action load;
			public bool deferred;   // requested while the end of a frame was being processed
		}

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		static readonly List<Pending> pending = new List<Pending>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static bool inEndPhase;

		// ---- messages ----

		// Methods of that name from the script's class up to MonoBehaviour, private ones included,
		// the most derived first.
		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				methodCache[type] = byName;
			}
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && !m.IsGenericMethodDefinition)
							list.Add(m);
					}
				}
				found = list.ToArray();
				byName[name] = found;
			}
			return found;
		}

		static MethodInfo FindMethod(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo[] methods = Methods(mb.GetType(), name);
			if (hasArg)
			{
				foreach (MethodInfo m in methods)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
						return m;
				}
			}
			foreach (MethodInfo m in methods)
			{
				if (m.GetParameters().Length == 0)
					return m;
			}
			return null;
		}

		// Calls the message if the script has it; exceptions are logged as Unity does.
		static object Call(MonoBehaviour mb, string name, object arg)
		{
			bool found;
			return Call(mb, name, arg, arg != null, out found);
		}

		static object Call(MonoBehaviour mb, string name, object arg, bool hasArg, out bool found)
		{
			MethodInfo m = FindMethod(mb, name, arg, hasArg);
			found = m != null;
			if (m == null)
				return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// Every script of the object, enabled or not; true if one had the method.
		internal static bool SendToAll(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				bool found;
				Call(mb, name, arg, true, out found);
				received |= found;
			}
			return received;
		}

		static void SendToEveryone(string name, object arg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.destroyed && mb.awoken && mb.owner.activeInHierarchy && InScene(mb.owner))
					Call(mb, name, arg);
			}
		}

		// ---- lifecycle ----

		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (!mb.destroyed && mb.enabled && !mb.enabledCalled && mb.owner.activeInHierarchy)
			{
				mb.enabledCalled = true;
				Call(mb, "OnEnable", null);
			}
		}

		// The object (and its children that are active themselves) became active or inactive.
		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (!InScene(go))
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || mb.pendingAwake || go.activeInHierarchy != nowActive)
					continue;
				if (nowActive)
				{
					if (!mb.awoken)
					{
						Wake(mb);
					}
					else if (mb.enabled && !mb.enabledCalled)
					{
						mb.enabledCalled = true;
						Call(mb, "OnEnable", null);
					}
				}
				else
				{
					StopCoroutines(mb, null);
					if (mb.enabledCalled)
					{
						mb.enabledCalled = false;
						Call(mb, "OnDisable", null);
					}
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
					ActivationChanged(child.gameObject, nowActive);
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.pendingAwake || !mb.awoken || mb.owner == null || !mb.owner.activeInHierarchy || !InScene(mb.owner))
				return;
			if (mb.enabled && !mb.enabledCalled)
			{
				mb.enabledCalled = true;
				Call(mb, "OnEnable", null);
			}
			else if (!mb.enabled && mb.enabledCalled)
			{
				mb.enabledCalled = false;
				Call(mb, "OnDisable", null);
			}
		}

		// ---- destroying ----

		internal static void RequestDestroy(Object obj)
		{
			Pending p = new Pending();
			p.destroy = obj;
			pending.Add(p);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject)
				DestroyGameObject((GameObject)obj);
			else if (obj is Component)
				DestroyComponent((Component)obj);
			else
				obj.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, into);
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed)
						Farewell(mb);
				}
			}
			Transform p = go.transform.parent;
			if (p != null)
				p.children.Remove(go.transform);
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
					{
						behaviours.Remove(mb);
						StopCoroutines(mb, null);
					}
				}
			}
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Farewell(mb);
				behaviours.Remove(mb);
				StopCoroutines(mb, null);
			}
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		static void Farewell(MonoBehaviour mb)
		{
			if (mb.enabledCalled)
			{
				mb.enabledCalled = false;
				Call(mb, "OnDisable", null);
			}
			if (mb.awoken && InScene(mb.owner))
				Call(mb, "OnDestroy", null);
		}

		// Destroys and scene loads requested during the frame, in request order. A load requested
		// while these run waits for the next frame.
		static void EndOfFrame()
		{
			inEndPhase = true;
			int i = 0;
			while (i < pending.Count)
			{
				Pending p = pending[i];
				if (p.load != null && p.deferred)
				{
					i++;
					continue;
				}
				pending.RemoveAt(i);
				if ((object)p.destroy != null)
					DestroyNow(p.destroy);
				else
					p.load();
			}
			foreach (Pending p in pending)
				p.deferred = false;
			inEndPhase = false;
		}

		// ---- invokes (scaled time) ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			if (FindMethod(mb, method, null, false) == null)
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			InvokeEntry e = new InvokeEntry();
			e.owner = mb;
			e.method = method;
			e.due = Time.now + time;
			e.rate = rate;
			invokes.Add(e);
		}

		internal static void CancelInvokes(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(e => e.owner == (object)mb && e.method == method);
		}

		// An invoke on a destroyed or inactive object is dropped.
		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e))
					continue;
				if (e.owner.destroyed || !e.owner.owner.activeInHierarchy)
				{
					invokes.Remove(e);
					continue;
				}
				if (Time.now + Epsilon < e.due)
					continue;
				if (e.rate > 0f)
					e.due += e.rate;
				else
					invokes.Remove(e);
				Call(e.owner, e.method, null);
			}
		}

		// ---- coroutines ----

		// Runs to the first yield at once, then steps once a frame.
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (!mb.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(mb, routine, methodName);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static Coroutine StartCoroutineByName(MonoBehaviour mb, string methodName, object value, bool hasValue)
		{
			bool found;
			IEnumerator routine = Call(mb, methodName, value, hasValue, out found) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine(mb, routine, methodName);
		}

		internal static void StopCoroutine(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
		}

		// By name (only those started by name), or all of the script's.
		internal static void StopCoroutines(MonoBehaviour mb, string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)mb && (methodName == null || c.methodName == methodName))
					StopCoroutine(c);
			}
		}

		static void Step(Coroutine c)
		{
			c.lastStep = Time.frameCount;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (c.done)
				return;
			if (!more)
			{
				StopCoroutine(c);
				return;
			}
			object y = c.routine.Current;
			IEnumerator nested = y as IEnumerator;
			if (nested != null)
				y = StartCoroutine(c.owner, nested, null);
			c.waitFor = y;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null)
				c.waitUntil = Time.now + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w is WaitForSeconds)
				return Time.now + Epsilon >= c.waitUntil;
			if (w is WaitForEndOfFrame)
				return false;
			if (w is WWW)
				return ((WWW)w).isDone;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
					continue;
				if (c.owner.destroyed || !c.owner.owner.activeInHierarchy)
				{
					StopCoroutine(c);
					continue;
				}
				if (endOfFrame ? c.waitFor is WaitForEndOfFrame : (c.lastStep != Time.frameCount && Ready(c)))
					Step(c);
			}
		}
	}
}
