using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Blank stand-ins for what a scene file would hold in a component's inspector slots.
public static class Placeholders
{
	static readonly Type[] componentTypes = {
		typeof(Transform), typeof(RectTransform), typeof(Text), typeof(Image), typeof(RawImage), typeof(Button),
		typeof(Slider), typeof(Toggle), typeof(InputField), typeof(AudioSource), typeof(Animator), typeof(Camera), typeof(Renderer)
	};

	// A new GameObject `name` (child of parent when given) with component T; returns the component.
	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	// Fills every still-null inspector slot of c that holds a scene object or an asset with a blank one;
	// null arrays become empty and null strings "", as Unity's serializer leaves them.
	public static T Fill<T>(T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue(c) != null)
				continue;
			Type t = f.FieldType;
			if (t.IsArray)
				f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
			else if (t == typeof(string))
				f.SetValue(c, "");
			else if (t == typeof(GameObject))
				f.SetValue(c, Child(c, f.Name));
			else if (Array.IndexOf(componentTypes, t) >= 0)
				f.SetValue(c, Blank(Child(c, f.Name), t));
			else if (t == typeof(Sprite))
				f.SetValue(c, BlankSprite(f.Name));
			else if (t == typeof(Texture) || t == typeof(Texture2D))
				f.SetValue(c, new Texture2D(1, 1));
			else if (t == typeof(AudioClip))
				f.SetValue(c, new AudioClip());
			else if (t == typeof(Material))
				f.SetValue(c, new Material());
		}
		return c;
	}

	// A 1x1 sprite named after the slot, so a screen dump can tell which sprite an Image shows.
	public static Sprite BlankSprite(string name)
	{
		Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100f);
		sprite.name = name;
		return sprite;
	}

	static GameObject Child(Component c, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = c.transform;
		return go;
	}

	static object Blank(GameObject go, Type t)
	{
		if (t == typeof(Transform))
			return go.transform;
		if (t == typeof(Text)) {
			Text text = go.AddComponent<Text>();
			text.text = "";
			return text;
		}
		if (t == typeof(Button)) {
			go.AddComponent<Image>();
			Add<Text>("Text", go.transform).text = "";
			return go.AddComponent<Button>();
		}
		MethodInfo add = null;
		foreach (MethodInfo m in typeof(GameObject).GetMethods())
			if (m.Name == "AddComponent" && m.IsGenericMethodDefinition)
				add = m;
		return add.MakeGenericMethod(t).Invoke(go, null);
	}
}
