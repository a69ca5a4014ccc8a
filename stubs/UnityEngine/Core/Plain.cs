// Stand-in for UnityEngine (Unity engine API): attributes, audio, renderers, materials, meshes, lights, particles, GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	#region Attributes and enums

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { componentMenu = menuName; }
		public string componentMenu { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	#endregion

	#region Audio

	public class AudioClip : Object
	{
		// Seconds; placeholder clips have what the host gives them.
		public float length { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		[NonSerialized] bool m_playing;
		[NonSerialized] double m_startedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return m_playing && clip != null && (loop || EngineHost.s_real - m_startedAt < clip.length); } }

		public void Play()
		{
			if (!enabled || !gameObject.IsLive) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clip == null) return;
			m_playing = true;
			m_startedAt = EngineHost.s_real;
			EngineHost.Output("audio " + gameObject.name + ": play " + clip.name);
		}

		/// <summary>
		/// Pause acts as Stop here, so a later Play starts the clip over, while Unity resumes a
		/// paused source where it left off.
		/// </summary>
		public void Pause() { m_playing = false; }
		public void Stop() { m_playing = false; }
		/// <summary>
		/// PlayOneShot does nothing in this stub, while Unity plays the given clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		internal override void OnEngineEnable() { if (playOnAwake) Play(); }
		internal override void OnEngineDisable() { m_playing = false; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	#endregion

	#region Rendering

	public class Renderer : Component
	{
		Material[] m_materials = new Material[0];

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; }
		}

		public Material[] sharedMaterials { get { return (Material[])m_materials.Clone(); } set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); } }

		// As Unity: the first read gives this renderer its own copy of a shared material.
		public Material material { get { return m_materials.Length > 0 ? Own(0) : null; } set { sharedMaterial = value; } }

		public Material[] materials
		{
			get { for (int i = 0; i < m_materials.Length; i++) Own(i); return (Material[])m_materials.Clone(); }
			set { sharedMaterials = value; }
		}

		Material Own(int i)
		{
			Material m = m_materials[i];
			if (m == null || m.m_owner == this) return m;
			return m_materials[i] = new Material(m) { name = m.name + " (Instance)", m_owner = this };
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		[NonSerialized] internal Renderer m_owner;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			// Any name gives a shader here, made and cached on the first request, while Unity
			// returns null for a shader it can't find.
			if (!s_shaders.TryGetValue(name, out Shader s)) s_shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		Vector2[] m_uv = new Vector2[0];
		int[] m_triangles = new int[0];

		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = (Vector2[])(value ?? new Vector2[0]).Clone(); } }
		public int[] triangles { get { return (int[])m_triangles.Clone(); } set { m_triangles = (int[])(value ?? new int[0]).Clone(); } }
		public int vertexCount { get { return m_vertices.Length; } }

		public void Clear() { m_vertices = new Vector3[0]; m_uv = new Vector2[0]; m_triangles = new int[0]; }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }

		// As Unity: the first read gives this filter its own copy of a shared mesh.
		public Mesh mesh
		{
			get {
				if (sharedMesh == null || m_own == sharedMesh) return sharedMesh;
				var copy = new Mesh { name = sharedMesh.name + " Instance", vertices = sharedMesh.vertices, uv = sharedMesh.uv, triangles = sharedMesh.triangles };
				return sharedMesh = m_own = copy;
			}
			set { sharedMesh = value; }
		}

		[NonSerialized] Mesh m_own;
	}

	public sealed class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
	}

	// Unity 3 legacy particles: particles live (minEnergy + maxEnergy) / 2 seconds of game time, emitted at the mean rate.
	public class ParticleEmitter : Component
	{
		bool m_emit = true;
		[NonSerialized] readonly List<double> m_deaths = new List<double>();
		[NonSerialized] double m_last, m_carry;

		public bool enabled { get; set; } = true;
		public float minEnergy { get; set; } = 3f;
		public float maxEnergy { get; set; } = 3f;
		public float minEmission { get; set; } = 50f;
		public float maxEmission { get; set; } = 50f;
		// The inspector's One Shot: once emitting, it gives its emission at once and stops by itself.
		public bool oneShot { get; set; }
		public bool emit { get { return m_emit; } set { Advance(); m_emit = value; Burst(); } }
		public int particleCount { get { Advance(); return m_deaths.Count; } }

		public void ClearParticles() { Advance(); m_deaths.Clear(); }
		public void Emit() { Emit((int)((minEmission + maxEmission) / 2f)); }
		public void Emit(int count) { Advance(); for (int i = 0; i < count; i++) m_deaths.Add(EngineHost.s_now + Energy); }

		double Energy { get { return (minEnergy + maxEnergy) / 2.0; } }

		internal override void OnEngineEnable() { m_last = EngineHost.s_now; Burst(); }

		void Burst()
		{
			if (!oneShot || !m_emit || !enabled || m_gameObject == null || !m_gameObject.IsLive) return;
			m_emit = false;
			Emit();
		}

		void Advance()
		{
			double now = EngineHost.s_now, rate = (minEmission + maxEmission) / 2.0;
			if (m_emit && enabled && m_gameObject != null && m_gameObject.IsLive && now > m_last && rate > 0) {
				double n = (now - m_last) * rate + m_carry;
				int count = (int)n;
				m_carry = n - count;
				int first = Math.Max(0, (int)((now - Energy - m_last) * rate) - 1);
				for (int i = first; i < count; i++) m_deaths.Add(m_last + (i + 1) / rate + Energy);
			}
			m_last = now;
			m_deaths.RemoveAll(d => d <= now);
		}
	}

	#endregion

	#region Legacy GUI, network, gizmos

	public class GUIElement : Behaviour { }

	public sealed class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public sealed class GUILayer : Behaviour { }

	public sealed class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin { get; set; }
		public static bool enabled { get; set; } = true;
		public static Color color { get; set; } = Color.white;
	}

	public sealed class GUILayoutOption { }

	// Immediate-mode GUI draws nothing here and takes no clicks: a button is never pressed.
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Box(string text, params GUILayoutOption[] options) { }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	public sealed class NetworkView : Behaviour { }

	public static class Gizmos
	{
		/// <summary>
		/// Draws nothing in this stub, while Unity draws the named icon in the scene view.
		/// </summary>
		public static void DrawIcon(Vector3 center, string name) { }
	}

	#endregion
}
