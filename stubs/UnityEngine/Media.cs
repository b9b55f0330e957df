// Stand-in for the Unity engine's media (no engine, sound or renderer here): textures loaded from the
// placeholder PNGs, animations, sounds and particles that only keep time, text and meshes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
		/// <summary>Set by Resources.UnloadAsset.</summary>
		public bool unloaded;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>
	/// Loads Resources/&lt;path&gt;.png from beside the build output, matching the path without regard to case.
	/// </summary>
	public static class Resources
	{
		static Dictionary<string, string> files;
		internal static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		public static Object Load(string path)
		{
			if (files == null)
			{
				string root = Path.Combine(AppContext.BaseDirectory, "Resources");
				files = !Directory.Exists(root) ? new Dictionary<string, string>() : Directory.GetFiles(root, "*.png", SearchOption.AllDirectories)
					.ToDictionary(f => Path.GetRelativePath(root, f).Replace('\\', '/')[..^4].ToLowerInvariant());
			}
			string key = path.ToLowerInvariant(), file;
			Texture2D texture;
			if (!loaded.TryGetValue(key, out texture))
			{
				if (!files.TryGetValue(key, out file)) return null;
				byte[] head = new byte[24];
				using (FileStream s = File.OpenRead(file)) s.ReadExactly(head, 0, 24);
				texture = new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) { name = path };
				loaded[key] = texture;
			}
			texture.unloaded = false;
			return texture;
		}

		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		public static void UnloadAsset(Object asset) { if (asset is Texture t) t.unloaded = true; }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		internal Material Clone() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
		internal override void Copied() { material = material.Clone(); }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class Mesh
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		/// <summary>Each vertex's normal is the sum of its triangles' face normals, normalized.</summary>
		public void RecalculateNormals()
		{
			normals = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 n = Vector3.Cross(vertices[triangles[i + 1]] - vertices[triangles[i]], vertices[triangles[i + 2]] - vertices[triangles[i]]);
				for (int k = 0; k < 3; k++) normals[triangles[i + k]] += n;
			}
			for (int i = 0; i < normals.Length; i++) normals[i] = normals[i].normalized;
		}
		internal Mesh Clone()
		{
			return new Mesh { vertices = (Vector3[])vertices.Clone(), normals = (Vector3[])normals.Clone(), uv = (Vector2[])uv.Clone(), triangles = (int[])triangles.Clone() };
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh = new Mesh();
		Mesh own;
		/// <summary>This filter's own copy of the shared mesh, made on first use.</summary>
		public Mesh mesh { get { return own ?? (own = sharedMesh.Clone()); } set { own = value; } }
		internal override void Copied() { own = null; }
	}

	public class AnimationState
	{
		public string name;
		public float length, speed = 1, time;
		/// <summary>The method sent with SendMessage when the clip ends, or null.</summary>
		public string endEvent;
		internal bool playing;
	}

	/// <summary>Clips with a length; a clip that ends sends its end event to the object.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(string name, float length, string endEvent = null)
		{
			states.Add(new AnimationState { name = name, length = length, endEvent = endEvent });
		}
		public bool isPlaying { get { return states.Any(s => s.playing); } }
		public bool Play() { return states.Count > 0 && Play(states[0].name); }
		public bool Play(string name)
		{
			AnimationState clip = states.FirstOrDefault(s => s.name == name);
			if (clip == null) return false;
			foreach (AnimationState s in states) s.playing = false;
			clip.time = 0;
			clip.playing = true;
			return true;
		}
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		internal void Step(float dt)
		{
			foreach (AnimationState s in states.Where(s => s.playing).ToList())
			{
				s.time += dt * s.speed;
				if (s.time < s.length) continue;
				s.playing = false;
				if (s.endEvent != null) SendMessage(s.endEvent);
			}
		}
		internal override void Copied()
		{
			states = states.Select(s => new AnimationState { name = s.name, length = s.length, speed = s.speed, endEvent = s.endEvent }).ToList();
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Keeps time only: a clip that does not loop stops after its length.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float time;
		public bool isPlaying { get; private set; }

		public void Play() { if (clip != null) isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0; }
		public void Pause() { isPlaying = false; }

		internal void Step(float dt)
		{
			if (!isPlaying) return;
			time += dt;
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else Stop();
		}
	}

	/// <summary>Keeps time only: plays for its duration.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float left;
		public bool isPlaying { get { return left > 0; } }
		public void Play() { left = duration; }
		internal void Step(float dt) { left -= dt; }
	}
}
