// Stand-in for Unity's engine: Resources and the assets it returns (TextAsset, Texture, Texture2D, Sprite).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// A registered prefab's template, Resources/<path>.json|.txt as TextAsset, <path>.png as Texture2D;
		// null when there is no such asset.
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject prefab = Engine.PrefabTemplate(path);
				if (prefab != null)
					return prefab;
			}
			string file = Path.Combine(Engine.ResourcesFolder, path);
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				// Only .json and .txt files become TextAssets here, while Unity also imports
				// .bytes, .xml, .csv and other text files as TextAsset.
				foreach (string ext in new string[] { ".json", ".txt" })
				{
					if (File.Exists(file + ext))
					{
						TextAsset asset = new TextAsset(File.ReadAllText(file + ext));
						asset.name = Path.GetFileName(path);
						return asset;
					}
				}
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(Texture2D)) && File.Exists(file + ".png"))
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(file + ".png"));
				tex.name = Path.GetFileName(path);
				return tex;
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text)
		{
			content = text;
		}

		public string text { get { return content; } }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Takes the size from a PNG header; false for other data.
		public bool LoadImage(byte[] data)
		{
			// Only the PNG header's size is read and no pixels are decoded; Unity's LoadImage also
			// decodes JPG data.
			byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (data == null || data.Length < 24)
				return false;
			for (int i = 0; i < signature.Length; i++)
			{
				if (data[i] != signature[i])
					return false;
			}
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.name = texture.name;
			return s;
		}
	}
}
