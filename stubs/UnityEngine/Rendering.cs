// Stand-in for the Unity engine (UnityEngine): the drawing side, which draws nothing and holds its values:
// orthographic Camera, Renderer, SpriteRenderer, LineRenderer, Material, Sprite, Texture2D, Font, GUI, Animator,
// ParticleSystem and the legacy ParticleRenderer / ParticleAnimator.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The camera of the first active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// (0,0) is the bottom left of the view, (1,1) the top right; z is the distance in front.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x * 2f - 1f) * orthographicSize * aspect, p.y + (position.y * 2f - 1f) * orthographicSize, p.z + position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	public class Renderer : Component
	{
		Material mat;
		bool own;
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		// Like Unity, reading it gives this renderer its own copy of the assigned material.
		public Material material
		{
			get
			{
				if (!own) { mat = mat == null ? new Material() : new Material(mat) { name = mat.name + " (Instance)" }; own = true; }
				return mat;
			}
			set { mat = value; own = false; }
		}

		internal override void Cloned() { own = false; }
	}

	public class Sprite : Object
	{
		public Vector2 size; // world size at scale 1 (not a Unity member: set by the host)
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public Bounds bounds
		{
			get
			{
				Vector2 s = sprite == null ? Vector2.zero : sprite.size;
				Vector3 k = transform.localScale;
				return new Bounds(transform.position, new Vector3(s.x * Mathf.Abs(k.x), s.y * Mathf.Abs(k.y), 0f));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < positions.Length) positions[index] = position; }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		// Reads the blank screen: the rectangle's pixels become black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.black);
		}

		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
		public void Apply() { }
	}

	public class Font : Object { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1f;

		public void SetBool(string name, bool value) { bools[name] = value; }
		internal override void Cloned() { bools = new Dictionary<string, bool>(bools); }
	}

	// Plays for duration seconds of game time (or until stopped when looping); no particles are made.
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool loop;
		bool playing;
		double start;

		public float time { get { return playing ? (float)(Time.now - start) : 0f; } set { start = Time.now - value; } }
		public bool isPlaying { get { return playing && (loop || time < duration); } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (!p.isPlaying) { p.playing = true; p.start = Time.now; } }
		public void Stop() { playing = false; }
		public void Clear(bool withChildren) { }
		public bool IsAlive(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren)) if (p.isPlaying) return true;
			return false;
		}

		List<ParticleSystem> Systems(bool withChildren)
		{
			List<ParticleSystem> list = new List<ParticleSystem> { this };
			if (withChildren)
				foreach (Transform t in transform)
				{
					ParticleSystem p = t.GetComponent<ParticleSystem>();
					if (p != null) list.AddRange(p.Systems(true));
				}
			return list;
		}
	}

	public class ParticleSystemRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}
}
