// Stand-in for UnityEngine.dll (Unity 4): Renderer, MeshRenderer, Material, Texture, Texture2D, Camera
// and Light. Nothing is drawn: these hold the values the game sets and reads back; Camera projects points.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	// Named colours, textures and texture offsets/scales, as a shader's properties; "_Color" and "_MainTex" back the
	// shortcuts. A colour never set reads (0,0,0,0), except "_Color", which starts white.
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		internal Renderer owner;

		internal Material() { colors["_Color"] = new Color(1f, 1f, 1f, 1f); }
		internal Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f); }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		internal Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }

		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		internal Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		internal void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		internal Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : new Vector2(1f, 1f); }
	}

	public class Renderer : Behaviour
	{
		Material shared;

		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;

		// The renderer's own copy: made from the shared material the first time it is read (a fresh material
		// when none is set), then kept until another material is assigned.
		public Material material
		{
			get
			{
				if (shared == null || shared.owner != this)
				{
					var copy = shared == null ? new Material() { name = "Default-Material (Instance)" }
						: new Material(shared) { name = shared.name + " (Instance)" };
					copy.owner = this;
					shared = copy;
				}
				return shared;
			}
			set { shared = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		// Viewport part of the screen, 0..1 each way.
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		// The first enabled camera of an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (var c in FindObjectsOfType<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		// Pixel position of a world point (y up from the bottom of the screen); z is its distance in front of the
		// camera along the view direction; fieldOfView is the vertical view angle.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
			float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
			float aspect = ph != 0f ? pw / ph : 1f;
			float halfH = local.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float nx = local.x / (halfH * aspect), ny = local.y / halfH;
			return new Vector3(rect.x * Screen.width + (nx + 1f) * 0.5f * pw, rect.y * Screen.height + (ny + 1f) * 0.5f * ph, local.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}
}
