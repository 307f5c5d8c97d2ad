// Stand-in for the Unity engine (own code, not Unity's): renderers, materials, textures, sprites, particle systems and the
// camera. Nothing is drawn: they keep the values the game sets, so that the game's reads give them back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[StandIn]
	public class Renderer : Component
	{
		Material shared;
		[NonSerialized] bool ownsMaterial;
		// like Unity: the first read of material gives this renderer its own copy of the shared material
		public Material material
		{
			get { if (!ownsMaterial) { shared = shared == null ? new Material() : new Material(shared); ownsMaterial = true; } return shared; }
			set { shared = value; ownsMaterial = true; }
		}
		// a renderer of missing art still has a (blank) material, as the game's renderers all had one
		public Material sharedMaterial { get { if (shared == null) shared = new Material(); return shared; } set { shared = value; ownsMaterial = false; } }
	}

	[StandIn]
	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = Color.white;
		public int renderQueue = 2000;
		public Material() { name = "Material"; }
		public Material(Material source)
		{
			name = source.name; color = source.color; renderQueue = source.renderQueue;
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
		}
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
		internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }
	}

	public class Texture : Object
	{
		internal int w, h;
		public virtual int width { get { return w; } }
		public virtual int height { get { return h; } }
	}

	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureWrapMode wrapMode;
		public Texture2D(int width, int height) { w = width; h = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
		public void Apply() { }
	}

	public class Sprite : Object
	{
	}

	[StandIn]
	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1f;
		[NonSerialized] bool playing;
		public bool isPlaying { get { return playing; } }
		// as Unity's Play() and Stop(), these take the particle systems under this one along
		public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.playing = true; }
		public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.playing = false; }
		public void Clear() { }
	}

	[StandIn]
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			float x = (2f * position.x / Screen.width - 1f) * tan * aspect, y = (2f * position.y / Screen.height - 1f) * tan;
			Transform t = transform;
			return new Ray(t.position, t.forward + t.right * x + t.up * y);
		}
	}

	[StandIn]
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		[NonSerialized] bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class AudioClip : Object
	{
	}
}
