// Stand-in for UnityEngine (Unity engine API): Component and Behaviour.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		#region Fields

		internal GameObject m_gameObject;
		internal bool m_awoken;

		#endregion

		#region Properties

		public GameObject gameObject { get { return m_gameObject; } }
		/// <summary>
		/// Gives null for a component that has no game object. In Unity every live component sits
		/// on a game object, so its transform is never null.
		/// </summary>
		public Transform transform { get { return m_gameObject?.transform; } }
		/// <summary>
		/// A component with no game object keeps a name of its own here. In Unity a component's
		/// name is always its game object's name, for both getting and setting.
		/// </summary>
		public override string name { get { return m_gameObject != null ? m_gameObject.name : base.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		// Unity 3 (obsolete there): the activity of the component's game object.
		public bool active { get { return m_gameObject.active; } set { m_gameObject.active = value; } }

		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Light light { get { return m_gameObject.light; } }
		public ParticleEmitter particleEmitter { get { return m_gameObject.particleEmitter; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public Camera camera { get { return m_gameObject.camera; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return m_gameObject.guiTexture; } }
		public NetworkView networkView { get { return m_gameObject.networkView; } }

		#endregion

		#region Methods

		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_gameObject.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.BroadcastMessage(methodName, value, options); }

		// Engine components' own part of the life cycle (scripts get messages instead).
		internal virtual void OnEngineEnable() { }
		internal virtual void OnEngineDisable() { }

		#endregion
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set {
				if (m_enabled == value) return;
				m_enabled = value;
				if (m_awoken && !m_destroyed && m_gameObject.IsLive) {
					if (value) EngineHost.Enable(this);
					else EngineHost.Disable(this);
				}
			}
		}
	}
}
