// Stand-in for UnityEngine (Unity engine API): GameObject, its components, activity (Unity 3: per object), find, messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		#region Fields

		internal readonly List<Component> m_components = new List<Component>();
		internal readonly bool m_asset;
		internal bool m_active = true, m_keep;
		internal string m_tag = "Untagged";
		internal int m_layer;
		Transform m_transform;

		#endregion

		#region Constructors

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_asset = EngineHost.s_assetMode;
			if (!m_asset) EngineHost.s_objects.Add(this);
			m_transform = new Transform();
			Attach(m_transform);
			foreach (Type t in components) AddComponent(t);
		}

		#endregion

		#region Properties

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_transform; } }
		/// <summary>
		/// Any string is stored as the tag here, while Unity reports an error when a script sets a
		/// tag that isn't defined in the tag manager.
		/// </summary>
		public string tag { get { return m_tag; } set { m_tag = value; } }
		/// <summary>
		/// Any integer is stored as the layer here, while Unity accepts only layers 0 to 31 and
		/// reports an error for any other value.
		/// </summary>
		public int layer { get { return m_layer; } set { m_layer = value; } }
		public bool activeSelf { get { return m_active; } }
		// Unity 3.x: an object's activity is its own; a parent's doesn't pass to its children (SetActiveRecursively does).
		public bool activeInHierarchy { get { return m_active; } }
		public bool active { get { return m_active; } set { SetActive(value); } }
		public bool isStatic { get; set; }

		// In the scene (not a prefab asset), alive and active: its scripts run and its colliders count.
		internal bool IsLive { get { return m_active && !m_asset && !m_destroyed; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

		#endregion

		#region Activity

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			m_active = value;
			if (m_asset || m_destroyed) return;
			if (!value) EngineHost.Deactivate(this);
			else if (!EngineHost.Composing) EngineHost.Activate(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		#endregion

		#region Components

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
			if (!m_asset) EngineHost.s_components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type t = EngineHost.FindType(className);
			if (t == null || !typeof(Component).IsAssignableFrom(t)) {
				Debug.LogError("AddComponent: can't add script behaviour '" + className + "': the class doesn't exist.");
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType)) {
				Debug.LogError("AddComponent asking for invalid type " + componentType.Name);
				return null;
			}
			if (componentType == typeof(Transform)) return m_transform;
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (need != null && !need.IsAbstract && GetComponent(need) == null) AddComponent(need);
			var c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (EngineHost.Composing || m_asset) EngineHost.CallMessage(c, "Reset");
			else if (IsLive) EngineHost.Wake(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}

		public Component[] GetComponents(Type type) { return m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray(); }

		public T[] GetComponents<T>() { return m_components.Where(c => !c.m_destroyed && c is T).Cast<T>().ToArray(); }

		// Depth first, self included; without includeInactive only components of active objects (as Unity).
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var found = new List<Component>();
			Collect(this, type, includeInactive, found);
			return found.ToArray();
		}

		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
		{
			if (includeInactive || go.m_active)
				foreach (Component c in go.m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in go.m_transform.m_children) Collect(child.gameObject, type, includeInactive, found);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type);
			return all.Length > 0 ? all[0] : null;
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		#endregion

		#region Tags, find

		public bool CompareTag(string tag) { return m_tag == tag; }

		// "Root/Child/Leaf" matches a path ending there ("/Root/..." from a root); a bare name any active object.
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineHost.s_objects.ToArray()) {
				if (!go.IsLive || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--) {
					t = t.m_parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.m_parent == null)) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined just gives an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.s_objects.Where(g => g.IsLive && g.m_tag == tag).ToArray(); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		#endregion

		#region Messages

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Each script of an active object (disabled ones too) whose method of that name (any access) fits the value.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (IsLive)
				foreach (Component c in m_components.ToArray())
					if (!c.m_destroyed && c is MonoBehaviour mb) received |= EngineHost.Deliver(mb, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored, so a broadcast that reaches no receiver logs
			// nothing here, while Unity with RequireReceiver reports an error.
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		#endregion
	}
}
