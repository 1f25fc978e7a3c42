// Stand-in for Unity's engine: Camera, Shader, Material, Renderer, MeshRenderer, Canvas.
// Nothing is drawn; they hold their values.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first enabled Camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy)
						continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled)
						return cam;
				}
				return null;
			}
		}
	}

	public class Shader : Object
	{
		// A shader of that name (the engine has every shader).
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;

		public Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			shader = source.shader;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];

		public Material material
		{
			get
			{
				if (materials.Length == 0)
					materials = new Material[] { new Material() };
				return materials[0];
			}
			set
			{
				if (materials.Length == 0)
					materials = new Material[1];
				materials[0] = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	[RequireComponent(typeof(RectTransform))]
	public class Canvas : Behaviour
	{
	}
}
