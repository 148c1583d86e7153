// Stand-in for Unity 4's built-in components and assets that only hold state: Camera, Renderer, Material, Mesh, Texture, audio, particles, lights, TextMesh, Animation, Gizmos.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;

		// the first enabled camera tagged "MainCamera" on an active object
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Runtime.SceneObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					foreach (Component c in go.m_Components) { Camera cam = c as Camera; if (cam != null && cam.m_Enabled) return cam; }
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		[NonSerialized] List<Material> m_Owned = new List<Material>();

		public bool enabled { get; set; } = true;
		/// <summary>
		/// In this stub the value only follows enabled and the object's activity, where Unity
		/// reports whether any camera sees the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

		// as in Unity, reading material(s) gives this renderer its own copy of the shared one
		Material Own(int i)
		{
			Material m = m_Materials[i];
			if (m == null || m_Owned.Contains(m)) return m;
			Material copy = new Material(m);
			copy.name = m.name + " (Instance)";
			m_Owned.Add(copy);
			m_Materials[i] = copy;
			return copy;
		}
		public Material material
		{
			get { return m_Materials.Length > 0 ? Own(0) : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		public Material[] materials
		{
			get { for (int i = 0; i < m_Materials.Length; i++) Own(i); return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}

		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				Bounds lb = mf != null && mf.m_Mesh != null ? mf.m_Mesh.bounds : new Bounds(Vector3.zero, Vector3.one);
				Vector3 c = lb.center, e = lb.extents;
				Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class MeshFilter : Component
	{
		internal Mesh m_Mesh;
		[NonSerialized] Mesh m_Owned;
		// as in Unity, reading mesh gives this filter its own copy of the shared one
		public Mesh mesh
		{
			get
			{
				if (m_Mesh == null) m_Mesh = m_Owned = new Mesh();
				else if (m_Mesh != m_Owned) { m_Owned = (Mesh)m_Mesh.CloneAsset(); m_Owned.name = m_Mesh.name + " Instance"; m_Mesh = m_Owned; }
				return m_Mesh;
			}
			set { m_Mesh = value; }
		}
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); RecalculateBounds(); } }
		public int[] triangles { get; set; } = new int[0];
		internal Bounds bounds;

		public Mesh() { }
		public void Clear() { m_Vertices = new Vector3[0]; triangles = new int[0]; bounds = new Bounds(); }
		/// <summary>
		/// Computes no normals in this stub, where Unity rebuilds them from the triangles.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
			bounds = b;
		}
		internal override Object CloneAsset()
		{
			Mesh m = (Mesh)base.CloneAsset();
			m.m_Vertices = (Vector3[])m_Vertices.Clone();
			return m;
		}
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader carrying the name asked for, where Unity returns null for a
		/// name it cannot find.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		public int renderQueue { get; set; } = 2000;

		/// <summary>
		/// The shader argument is ignored here, where Unity builds the material from it.
		/// </summary>
		public Material(Shader shader) { m_Colors["_Color"] = Color.white; }
		public Material(Material source)
		{
			m_Name = source.m_Name;
			renderQueue = source.renderQueue;
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
		}
		internal override Object CloneAsset() { return new Material(this); }

		public Color color { get { Color c; return m_Colors.TryGetValue("_Color", out c) ? c : new Color(0f, 0f, 0f, 0f); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { Texture t; return m_Textures.TryGetValue("_MainTex", out t) ? t : null; } set { m_Textures["_MainTex"] = value; } }
		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
		/// <summary>
		/// This method and the two texture setters below store nothing in this stub, where Unity
		/// keeps the value on the material.
		/// </summary>
		public void SetFloat(string propertyName, float value) { }
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
	}

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
	}

	public sealed class TextAsset : Object
	{
		byte[] m_Bytes;
		internal TextAsset(string name, byte[] bytes) { m_Name = name; m_Bytes = bytes; }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF'); } }
	}

	public sealed class AudioClip : Object
	{
		float m_Length;
		internal AudioClip(string name, float length) { m_Name = name; m_Length = length; }
		public float length { get { return m_Length; } }
	}

	// plays nothing: isPlaying is true for the clip's length (0 for the placeholder clips) or while looping
	public sealed class AudioSource : Behaviour
	{
		[NonSerialized] bool m_Playing;
		[NonSerialized] double m_StartTime;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;

		public bool isPlaying
		{
			get { return m_Playing && clip != null && (loop || Time.s_Realtime - m_StartTime < clip.length / Math.Max(0.01f, Math.Abs(pitch))); }
		}
		public void Play() { if (clip == null) return; m_Playing = true; m_StartTime = Time.s_Realtime; }
		public void Stop() { m_Playing = false; }

		internal override void OnEngineEnable() { Play(); }
		internal override void OnEngineDisable() { m_Playing = false; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	// isPlaying from Play (or activation) until Stop; Play and Stop reach the child systems too
	public sealed class ParticleSystem : Component
	{
		[NonSerialized] bool m_Playing;
		public bool enableEmission { get; set; } = true;
		public bool isPlaying { get { return m_Playing; } }

		public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = true; }
		public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = false; }
		/// <summary>
		/// Removes nothing here, where Unity clears the system's particles.
		/// </summary>
		public void Clear() { }

		internal override void OnEngineEnable() { m_Playing = true; }
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public void Emit() { }
	}

	public sealed class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	public sealed class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1f;
	}

	public sealed class LODGroup : Component { }

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
	}

	// state only: a state plays for its length (scaled time)
	public sealed class AnimationState
	{
		internal string m_Name;
		internal bool m_Playing;
		internal double m_StartTime;
		public float time { get; set; }
		public float length { get; set; } = 1f;
		public float speed { get; set; } = 1f;
		internal bool Running { get { return m_Playing && Time.s_Time - m_StartTime < length / Math.Max(0.0001f, Math.Abs(speed)); } }
	}

	public sealed class Animation : Behaviour
	{
		[NonSerialized] List<AnimationState> m_States = new List<AnimationState>();
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_States) if (s.m_Name == name) return s;
				AnimationState n = new AnimationState { m_Name = name };
				if (clip != null && clip.name == name) n.length = clip.length;
				m_States.Add(n);
				return n;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in m_States) if (s.Running) return true; return false; } }

		// the default clip's state
		public bool Play()
		{
			AnimationState st = this[clip != null ? clip.name : m_States.Count > 0 ? m_States[0].m_Name : ""];
			st.m_Playing = true;
			st.m_StartTime = Time.s_Time;
			return true;
		}
		public void Stop() { foreach (AnimationState s in m_States) { s.m_Playing = false; s.time = 0f; } }

		internal override void OnEngineEnable() { if (playAutomatically && clip != null) Play(); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// Both draw nothing in this stub, where Unity draws the gizmo in the scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
