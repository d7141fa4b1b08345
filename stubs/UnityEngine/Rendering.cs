// Stand-in for Unity's rendering classes (renderers, materials, meshes, textures, render settings): data holders, no drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material[] shared = new Material[1];
		[NonSerialized] Material[] owned = new Material[1];

		// Reading material makes this renderer its own copy of the shared one, once, as Unity does.
		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { sharedMaterial = value; }
		}
		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { if (shared.Length == 0) sharedMaterials = new Material[1]; shared[0] = value; }
		}
		public Material[] materials
		{
			get
			{
				if (owned == null || owned.Length != shared.Length) Array.Resize(ref owned, shared.Length);
				for (int i = 0; i < shared.Length; i++) {
					if (shared[i] != null && !ReferenceEquals(shared[i], owned[i])) {
						owned[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
						shared[i] = owned[i];
					}
				}
				return (Material[])shared.Clone();
			}
			set { sharedMaterials = value; }
		}
		public Material[] sharedMaterials
		{
			get { return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh instance;

		// Reading mesh gives this filter its own copy of the shared mesh, as Unity does.
		public Mesh mesh
		{
			get
			{
				if (sharedMesh != null && !ReferenceEquals(sharedMesh, instance)) {
					Mesh src = sharedMesh;
					instance = new Mesh { name = src.name + " Instance", vertices = (Vector3[])src.vertices.Clone(), uv = (Vector2[])src.uv.Clone(), normals = (Vector3[])src.normals.Clone(), triangles = (int[])src.triangles.Clone() };
					sharedMesh = instance;
				}
				// With no shared mesh this returns null, whereas Unity creates and assigns a new
				// empty mesh.
				return sharedMesh;
			}
			set { sharedMesh = value; instance = value; }
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			// Any name yields a shader here, cached per name, while Unity's Shader.Find returns
			// null for a shader it cannot find.
			if (!found.TryGetValue(name, out s)) found[name] = s = new Shader { name = name };
			return s;
		}
	}

	// Properties are kept by name; a material made from another copies its values.
	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (var kv in source.values) values[kv.Key] = kv.Value;
		}

		public void SetColor(string name, Color value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0f; }
		public void SetTextureOffset(string name, Vector2 value) { values[name + "_Offset"] = value; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			normals = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture { }

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		/// <summary>
		/// depth is ignored here, while Unity uses it as the depth buffer's bit count.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	// A blank sprite has an empty rect; bounds follow the rect at 100 pixels per unit, centred.
	public class Sprite : Object
	{
		public Rect rect;
		public float pixelsPerUnit = 100f;

		/// <summary>
		/// Always centred on the origin here, whereas Unity's sprite bounds move with the sprite's
		/// pivot.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
	}

	public class Font : Object
	{
		public Material material;
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Vector2 uv0;
	}

	// Keeps the mesh, vertices, materials and texture handed to it by UI code.
	public class CanvasRenderer : Component
	{
		public Mesh mesh;
		public Texture texture;
		public List<UIVertex> vertices = new List<UIVertex>();
		Material[] slots = new Material[0];

		public int materialCount
		{
			get { return slots.Length; }
			set { Array.Resize(ref slots, value); }
		}
		public void SetMaterial(Material material, int index) { slots[index] = material; }
		public void SetMaterial(Material material, Texture texture)
		{
			if (slots.Length == 0) materialCount = 1;
			slots[0] = material;
			this.texture = texture;
		}
		public void SetMesh(Mesh mesh) { this.mesh = mesh; }
		public void SetVertices(List<UIVertex> vertices) { this.vertices = new List<UIVertex>(vertices); }
		public void Clear()
		{
			mesh = null;
			texture = null;
			vertices.Clear();
			slots = new Material[0];
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor;
		public static Color ambientEquatorColor;
		public static Color ambientGroundColor;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
	}

	public class LightmapData
	{
		public Texture2D lightmapColor;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}
}

// src only imports this namespace.
namespace UnityEngine.Rendering
{
	public enum AmbientMode { Skybox, Trilight, Flat = 3, Custom }
}
