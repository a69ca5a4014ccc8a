// Stand-in for UnityEngine (Unity engine API): Object, its "null after Destroy" identity, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		#region Fields

		static int s_nextId;
		int m_id = ++s_nextId;
		string m_name = "";
		internal bool m_destroyed;

		#endregion

		#region Identity

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }

		public int GetInstanceID() { return m_id; }

		static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && m_destroyed; }

		public override int GetHashCode() { return m_id; }

		public override string ToString() { return m_destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		#endregion

		#region Destroy, keep, find

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { if (obj) EngineHost.QueueDestroy(obj, t); }

		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

		/// <summary>
		/// allowDestroyingAssets is ignored and the object is destroyed either way, while Unity
		/// refuses to destroy an asset unless that flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineHost.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.m_keep = true;
		}

		// Scene objects of the type on active game objects, in creation order; the array's element type is the asked type.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			if (typeof(GameObject).IsAssignableFrom(type)) {
				foreach (GameObject g in EngineHost.s_objects) if (g.IsLive && type.IsInstanceOfType(g)) found.Add(g);
			} else {
				foreach (Component c in EngineHost.s_components)
					if (!c.m_destroyed && c.gameObject.IsLive && type.IsInstanceOfType(c)) found.Add(c);
			}
			Array a = Array.CreateInstance(type.IsSubclassOf(typeof(Object)) || type == typeof(Object) ? type : typeof(Object), found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}

		public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		#endregion

		#region Instantiate

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, false, Vector3.zero, Quaternion.identity); }

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				var copy = (Object)original.MemberwiseClone();
				copy.m_id = ++s_nextId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.position = place ? position : source.transform.position;
			root.transform.rotation = place ? rotation : source.transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			EngineHost.Introduce(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { m_tag = source.m_tag, m_layer = source.m_layer, m_active = source.m_active };
			Transform st = source.transform, t = go.transform;
			map[source] = go;
			map[st] = t;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			foreach (Component c in source.m_components) {
				if (c is Transform) continue;
				var clone = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in st.m_children.ToArray()) CloneTree(child.gameObject, t, map);
			return go;
		}

		// Unity's serialization: engine components keep all their fields; scripts their public and [SerializeField] ones.
		internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth = 0)
		{
			for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// A non-public script field marked only with HideInInspector is copied here
					// too, while Unity's serializer keeps a private field only when it carries
					// SerializeField.
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || !engine && (f.IsInitOnly || !f.IsPublic && !f.IsDefined(typeof(SerializeField), true) && !f.IsDefined(typeof(HideInInspector), true)))
						continue;
					if (CopyValue(f.GetValue(source), f.FieldType, map, depth, out object v)) f.SetValue(target, v);
				}
			}
			if (source is Behaviour b) ((Behaviour)target).m_enabled = b.m_enabled;
		}

		static bool CopyValue(object value, Type declared, Dictionary<Object, Object> map, int depth, out object copy)
		{
			copy = value;
			Type type = value?.GetType() ?? declared;
			if (typeof(Object).IsAssignableFrom(type)) {
				if (value != null && map.TryGetValue((Object)value, out Object mapped)) copy = mapped;
				return true;
			}
			if (type.IsValueType || type == typeof(string)) return true;
			if (value == null) return type.IsArray || IsList(type) || IsSerializableClass(type);
			if (value is Array a) {
				if (a.Rank != 1) return false;
				Type et = type.GetElementType();
				Array n = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) {
					if (!CopyValue(a.GetValue(i), et, map, depth, out object e)) return false;
					n.SetValue(e, i);
				}
				copy = n;
				return true;
			}
			if (IsList(type)) {
				Type et = type.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value) {
					if (!CopyValue(item, et, map, depth, out object e)) return false;
					list.Add(e);
				}
				copy = list;
				return true;
			}
			if (!IsSerializableClass(type) || depth >= 7) return false;
			object obj = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(value, obj, map, depth + 1);
			copy = obj;
			return true;
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& !(t.Namespace ?? "").StartsWith("System");
		}

		#endregion
	}
}
