using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The player's side of the host: each command plays the part Unity (input, UI, physics) would play.
public static class Commands
{
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string arg = words.Length > 1 ? words[1].Trim() : null;
		if (arg == null && Array.IndexOf(new string[] { "touch", "frame", "online", "offline", "show", "quit" }, words[0]) < 0)
			return words[0] + ": argument missing";
		switch (words[0]) {
		case "click":
			return Step(arg.Split(' ')[0].Contains(".") ? Click(arg) : Press(arg));
		case "key":
			KeyCode key;
			if (!Enum.TryParse(arg, true, out key))
				return "no key " + arg;
			Input.PressKey(key);
			return Step("");
		case "slide":
			return Step(Slide(arg));
		case "touch":
			Input.Touch();
			return Step("");
		case "drag":
			return Drag(arg);
		case "tilt":
			Vector3 a = Input.acceleration;
			Input.acceleration = new Vector3(Number(arg), a.y, a.z);
			return "";
		case "speed":
			VehicleControl car = GameManager.gameManager.myCar;
			car.GetComponent<Rigidbody>().velocity = car.transform.forward * Number(arg);
			return "";
		case "enter":
			return Step(Trigger(arg, "OnTriggerEnter"));
		case "stay":
			return Step(Trigger(arg, "OnTriggerStay"));
		case "exit":
			return Step(Trigger(arg, "OnTriggerExit"));
		case "hit":
			return Step(Hit(arg));
		case "wait":
			Engine.Run(Number(arg));
			return "";
		case "frame":
			Engine.Frame();
			return "";
		case "online":
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			return "";
		case "offline":
			Application.internetReachability = NetworkReachability.NotReachable;
			return "";
		case "load":
			SceneManager.LoadScene(arg);
			return Step("");
		case "show":
			return Show();
		case "pref":
			return Pref(arg);
		case "quit":
			PlayerPrefs.Save();
			return "";
		}
		return "unknown command: " + words[0];
	}

	// One frame; when it loaded or unloaded a scene, one more, so the new objects have run Start and
	// their first Update, as they have by the time Unity first draws them.
	static string Step(string result)
	{
		string scenes = SceneList();
		Engine.Frame();
		if (SceneList() != scenes)
			Engine.Frame();
		return result;
	}

	static string SceneList()
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < SceneManager.sceneCount; i++)
			sb.Append(" " + SceneManager.GetSceneAt(i).name);
		return sb.ToString();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// A UI button's persistent call: Type.Method [arg] on the active component of that type.
	static string Click(string call)
	{
		string[] parts = call.Split(new char[] { ' ' }, 2);
		int dot = parts[0].LastIndexOf('.');
		string typeName = parts[0].Substring(0, dot);
		string methodName = parts[0].Substring(dot + 1);
		Type type = FindType(typeName);
		if (type == null)
			return "no type " + typeName;
		MethodInfo find = null;
		foreach (MethodInfo m in typeof(UnityEngine.Object).GetMethods())
			if (m.Name == "FindObjectOfType" && m.IsGenericMethodDefinition && m.GetParameters().Length == 0)
				find = m;
		object target = find.MakeGenericMethod(type).Invoke(null, null);
		if (target == null)
			return "no active " + typeName;
		int argCount = parts.Length > 1 ? 1 : 0;
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)) {
			ParameterInfo[] ps = m.GetParameters();
			if (m.Name != methodName || ps.Length != argCount)
				continue;
			object[] args = argCount == 0 ? null : new object[] { Parse(parts[1].Trim(), ps[0].ParameterType) };
			try {
				m.Invoke(m.IsStatic ? null : target, args);
			} catch (TargetInvocationException e) {
				// Unity's event system logs what a button's call throws and goes on.
				Debug.LogException(e.InnerException);
			}
			return "";
		}
		return "no public method " + typeName + "." + methodName + (argCount == 0 ? "()" : "(arg)");
	}

	static object Parse(string s, Type t)
	{
		if (t == typeof(string))
			return s;
		if (t.IsEnum)
			return Enum.Parse(t, s, true);
		return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
	}

	// A script of the game (e.g. "Intro", "SWS.TriggerVehicle") or a component of the engine.
	static Type FindType(string name)
	{
		foreach (Assembly asm in new Assembly[] { typeof(GameManager).Assembly, typeof(Component).Assembly })
			foreach (Type t in asm.GetTypes())
				if ((t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t))
					return t;
		return null;
	}

	// A tap on the active Button called `name`: its onClick runs as Unity's event system would run it.
	static string Press(string name)
	{
		foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>()) {
			if (b.name != name)
				continue;
			if (!b.interactable)
				return "button " + name + " is not interactable";
			try {
				b.onClick.Invoke();
			} catch (Exception e) {
				Debug.LogException(e);
			}
			return "";
		}
		return "no active button " + name;
	}

	// The pointer held down and moved by DX DY over ten frames, then released.
	static string Drag(string arg)
	{
		string[] parts = arg.Split(' ');
		if (parts.Length != 2)
			return "drag: DX DY";
		const int moves = 10;
		Input.Drag(new Vector3(Number(parts[0]), Number(parts[1]), 0f), moves);
		// The press, the moves, then the release.
		Engine.Run((moves + 2) * Engine.FrameTime);
		return "";
	}

	// A drag of the active Slider `name` to a value.
	static string Slide(string arg)
	{
		string[] parts = arg.Split(' ');
		foreach (Slider s in UnityEngine.Object.FindObjectsOfType<Slider>()) {
			if (s.name == parts[0]) {
				s.value = Number(parts[1]);
				return "";
			}
		}
		return "no active slider " + parts[0];
	}

	static string Trigger(string name, string message)
	{
		GameObject obj = GameObject.Find(name);
		if (obj == null)
			return "no active object " + name;
		Engine.Send(obj, message, CarCollider(GameManager.gameManager.myCar.transform));
		return "";
	}

	static string Hit(string name)
	{
		GameObject obj = GameObject.Find(name);
		if (obj == null)
			return "no active object " + name;
		GameObject car = GameManager.gameManager.myCar.gameObject;
		Engine.Send(car, "OnCollisionEnter", new Collision(obj));
		Engine.Send(obj, "OnCollisionEnter", new Collision(car));
		return "";
	}

	static Collider CarCollider(Transform t)
	{
		if (t.gameObject.tag == "Car" && t.GetComponent<Collider>() != null)
			return t.GetComponent<Collider>();
		foreach (Transform child in t) {
			Collider c = CarCollider(child);
			if (c != null)
				return c;
		}
		return null;
	}

	static string Pref(string key)
	{
		if (!PlayerPrefs.HasKey(key))
			return key + " = (none)";
		if (PlayerPrefs.GetInt(key, int.MinValue) != int.MinValue)
			return key + " = " + PlayerPrefs.GetInt(key);
		if (!float.IsNaN(PlayerPrefs.GetFloat(key, float.NaN)))
			return key + " = " + PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture);
		return key + " = " + PlayerPrefs.GetString(key);
	}

	// The screen as text: loaded scenes, then in hierarchy order every active panel or popup,
	// Text with something written on it, and Button (its texts, the sprites drawn on it, and
	// "[off]" when it can't be pressed).
	static string Show()
	{
		StringBuilder sb = new StringBuilder("scenes:" + SceneList() + "\n");
		Transform[] all = UnityEngine.Object.FindObjectsOfType<Transform>();
		Array.Reverse(all);
		foreach (Transform t in all)
			if (t.parent == null)
				ShowObject(t, sb);
		return sb.ToString().TrimEnd('\n');
	}

	static void ShowObject(Transform t, StringBuilder sb)
	{
		GameObject go = t.gameObject;
		if (!go.activeInHierarchy)
			return;
		Button button = go.GetComponent<Button>();
		string lower = go.name.ToLowerInvariant();
		if (button == null && (lower.Contains("panel") || lower.Contains("popup")))
			sb.Append("panel " + go.name + "\n");
		if (button != null) {
			List<string> texts = new List<string>();
			List<string> sprites = new List<string>();
			Collect(t, texts, sprites);
			sb.Append("button " + go.name + ":");
			foreach (string s in texts)
				sb.Append(" \"" + s + "\"");
			if (sprites.Count > 0)
				sb.Append(" {" + string.Join(" ", sprites) + "}");
			if (!button.interactable)
				sb.Append(" [off]");
			// The level buttons' glow animation.
			Animator anim = go.GetComponent<Animator>();
			if (anim != null && anim.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("pingpong"))
				sb.Append(" [glowing]");
			sb.Append('\n');
			return;
		}
		Text text = go.GetComponent<Text>();
		if (text != null && !string.IsNullOrEmpty(text.text))
			sb.Append("text " + go.name + ": " + text.text + "\n");
		Image image = go.GetComponent<Image>();
		if (image != null && image.sprite != null)
			sb.Append("image " + go.name + ": " + image.sprite.name + "\n");
		foreach (Transform child in t)
			ShowObject(child, sb);
	}

	static void Collect(Transform t, List<string> texts, List<string> sprites)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		Text text = t.GetComponent<Text>();
		if (text != null && !string.IsNullOrEmpty(text.text))
			texts.Add(text.text);
		Image image = t.GetComponent<Image>();
		if (image != null && image.sprite != null && !string.IsNullOrEmpty(image.sprite.name))
			sprites.Add(image.sprite.name);
		foreach (Transform child in t)
			Collect(child, texts, sprites);
	}
}
