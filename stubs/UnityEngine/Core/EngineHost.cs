// Stand-in for UnityEngine (Unity engine player loop): host API (not Unity's), frames, life cycle, coroutines, Destroy, loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		#region Host API

		public static float FrameTime = 1f / 30f;
		public static Action<string> Output = Console.WriteLine;
		public static event Action Resetting;

		public static bool Composing { get { return s_composing > 0; } }

		// Build index = registration order; registering a name again replaces its build.
		public static void RegisterScene(string name, Action build)
		{
			if (!s_sceneNames.Contains(name)) s_sceneNames.Add(name);
			s_scenes[name] = build;
		}

		public static void RegisterAsset(string name, Func<Object> build) { s_assets[name] = build; }

		public static void LoadScene(string name)
		{
			Application.LoadLevel(name);
			ProcessLoad();
		}

		public static void Run(float realSeconds)
		{
			double end = s_real + realSeconds - 1e-7;
			while (s_real < end) Frame();
		}

		public static void Frame()
		{
			// Real time here advances by the fixed FrameTime on each Frame, not by the clock as
			// Unity measures it. With FrameTime 1/30 and timeScale 0.5, realtimeSinceStartup grows
			// 0.0333 s and Time.deltaTime is about 0.0167 s per frame.
			s_real += FrameTime;
			s_frameCount++;
			RunStarts();
			double end = s_clock + FrameTime * s_timeScale;
			// Fixed steps per frame have no cap here, unlike Unity with Time.maximumDeltaTime.
			// With the 0.02 s step and FrameTime 1/30, frames run one or two FixedUpdates, five in
			// every three frames.
			while (s_timeScale > 0f && s_fixedClock + s_fixedDelta <= end + 1e-7) {
				s_fixedClock += s_fixedDelta;
				s_now = s_fixedClock;
				s_deltaTime = s_fixedDelta;
				Physics.BeginFixedStep();
				CallAll("FixedUpdate");
				Physics.Simulate();
				Resume(Phase.Fixed);
			}
			s_deltaTime = (float)(end - s_clock);
			s_now = s_clock = end;
			CallAll("Update");
			RunInvokes();
			Resume(Phase.Update);
			CallAll("LateUpdate");
			ProcessDestroys();
			Resume(Phase.EndOfFrame);
			ProcessDestroys();
			AdvanceLoading();
			ProcessLoad();
			Input.EndFrame();
			s_objects.RemoveAll(g => g.m_destroyed);
			s_components.RemoveAll(c => c.m_destroyed);
			s_coroutines.RemoveAll(c => c.m_done);
		}

		public static void Reset()
		{
			s_composing = 0;
			s_assetMode = false;
			foreach (GameObject g in s_objects.ToArray()) if (g.transform.m_parent == null) DestroyNow(g);
			s_objects.Clear();
			s_components.Clear();
			s_pendingStart.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_doomed.Clear();
			s_delayed.Clear();
			s_pendingOps.Clear();
			s_assetCache.Clear();
			s_pendingLevel = -1;
			s_loading = null;
			s_now = s_clock = s_fixedClock = s_real = s_levelLoad = 0;
			s_deltaTime = 0f;
			s_frameCount = 0;
			s_timeScale = 1f;
			s_fixedDelta = 0.02f;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Application.HostQuitRequested = false;
			QualitySettings.s_level = QualitySettings.DefaultLevel;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			GUI.enabled = true;
			GUI.skin = null;
			GUI.color = Color.white;
			Resetting?.Invoke();
		}

		#endregion

		#region State

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<Component> s_components = new List<Component>();
		internal static int s_composing;
		internal static bool s_assetMode;
		internal static double s_now, s_clock, s_fixedClock, s_real, s_levelLoad;
		internal static float s_deltaTime, s_timeScale = 1f, s_fixedDelta = 0.02f;
		internal static int s_frameCount;

		static readonly List<string> s_sceneNames = new List<string>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> s_assets = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> s_assetCache = new Dictionary<string, Object>();
		static readonly List<MonoBehaviour> s_pendingStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();
		static readonly List<Object> s_doomed = new List<Object>();
		static readonly List<KeyValuePair<Object, double>> s_delayed = new List<KeyValuePair<Object, double>>();
		static readonly List<AsyncOperation> s_pendingOps = new List<AsyncOperation>();
		static int s_pendingLevel = -1;
		static AsyncOperation s_loading;
		static int s_loadingLevel;
		public static float LoadSeconds = 0.5f;

		sealed class Invocation
		{
			public MonoBehaviour Owner;
			public string Name;
			public double At;
			public float Repeat;
			public bool Gone;
		}

		enum Phase { Fixed, Update, EndOfFrame }

		#endregion

		#region Scenes and assets

		internal static int SceneCount { get { return s_sceneNames.Count; } }

		internal static int SceneIndex(string name) { return s_sceneNames.IndexOf(name); }

		internal static string SceneName(int index) { return index >= 0 && index < s_sceneNames.Count ? s_sceneNames[index] : null; }

		internal static void RequestLoad(int index, AsyncOperation op)
		{
			s_pendingLevel = op == null ? index : -1;
			s_loading = op;
			s_loadingLevel = index;
		}

		// An asynchronous load takes LoadSeconds of real time, its progress growing frame by frame.
		static void AdvanceLoading()
		{
			if (s_loading == null) return;
			s_loading.m_progress = Math.Min(0.9f, s_loading.m_progress + FrameTime * 0.9f / LoadSeconds);
			if (s_loading.m_progress < 0.9f) return;
			s_pendingLevel = s_loadingLevel;
			s_pendingOps.Add(s_loading);
			s_loading = null;
		}

		static void Compose(bool asset, Action build)
		{
			bool saved = s_assetMode;
			s_composing++;
			s_assetMode = asset;
			try { build(); }
			finally { s_composing--; s_assetMode = saved; }
		}

		static void ProcessLoad()
		{
			if (s_pendingLevel < 0) return;
			int index = s_pendingLevel;
			s_pendingLevel = -1;
			s_loading = null;
			AsyncOperation[] ops = s_pendingOps.ToArray();
			s_pendingOps.Clear();
			foreach (GameObject g in s_objects.ToArray())
				if (!g.m_destroyed && g.transform.m_parent == null && !g.m_keep) DestroyNow(g);
			s_objects.RemoveAll(g => g.m_destroyed);
			s_components.RemoveAll(c => c.m_destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = s_sceneNames[index];
			s_levelLoad = s_now;
			Compose(false, s_scenes[s_sceneNames[index]]);
			foreach (GameObject g in s_objects.ToArray())
				foreach (Component c in g.m_components.ToArray())
					if (g.IsLive && !c.m_awoken) Wake(c);
			foreach (AsyncOperation op in ops) op.m_done = true;
			foreach (GameObject g in s_objects.ToArray())
				if (g.IsLive) g.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
		}

		internal static Object LoadAsset(string name)
		{
			if (s_assetCache.TryGetValue(name, out Object o)) return o;
			if (!s_assets.TryGetValue(name, out Func<Object> build)) return null;
			Compose(true, () => o = build());
			return s_assetCache[name] = o;
		}

		#endregion

		#region Life cycle

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// Methods of that name, any access, declared on the script's class or its bases (most derived first).
		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (!s_methods.TryGetValue(type, out var byName)) s_methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			if (byName.TryGetValue(name, out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
			return byName[name] = list.ToArray();
		}

		static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Message(Type type, string name)
		{
			if (!s_messages.TryGetValue((type, name), out MethodInfo m))
				s_messages[(type, name)] = m = Methods(type, name).FirstOrDefault(x => x.GetParameters().Length == 0);
			return m;
		}

		static void Call(MethodInfo m, Component target, object[] args)
		{
			object result;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
			if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine, null);
		}

		internal static void CallMessage(Component c, string name)
		{
			MethodInfo m = c is MonoBehaviour ? Message(c.GetType(), name) : null;
			if (m != null) Call(m, c, null);
		}

		// A receiver taking one parameter gets a value that fits it; one without parameters takes any value.
		internal static bool Deliver(MonoBehaviour target, string name, object value)
		{
			MethodInfo[] methods = Methods(target.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo pick = value == null ? null : methods.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
			if (pick != null) { Call(pick, target, new[] { value }); return true; }
			pick = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (pick != null) { Call(pick, target, null); return true; }
			Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + ": calling it with "
				+ (value == null ? "no parameters" : "a " + value.GetType().Name) + " but the function takes "
				+ string.Join(", ", methods[0].GetParameters().Select(p => p.ParameterType.Name)) + ".");
			return true;
		}

		static void CallAll(string name)
		{
			foreach (Component c in s_components.ToArray())
				if (c is MonoBehaviour mb && mb.m_started && mb.m_enabled && !mb.m_destroyed && mb.m_gameObject.IsLive) {
					MethodInfo m = Message(mb.GetType(), name);
					if (m != null) Call(m, mb, null);
				}
		}

		static void RunStarts()
		{
			for (int round = 0; round < 16 && s_pendingStart.Count > 0; round++) {
				MonoBehaviour[] list = s_pendingStart.ToArray();
				s_pendingStart.Clear();
				foreach (MonoBehaviour mb in list)
					if (!mb.m_started && !mb.m_destroyed && mb.m_enabled && mb.m_gameObject.IsLive) {
						mb.m_started = true;
						CallMessage(mb, "Start");
					}
			}
		}

		// Awake, then OnEnable when enabled: a component of a live object comes to life.
		internal static void Wake(Component c)
		{
			if (c.m_awoken || c.m_destroyed) return;
			c.m_awoken = true;
			CallMessage(c, "Awake");
			if (c.m_destroyed || !c.m_gameObject.IsLive) return;
			if (!(c is Behaviour b)) c.OnEngineEnable();
			else if (b.m_enabled) Enable(b);
		}

		internal static void Enable(Behaviour b)
		{
			CallMessage(b, "OnEnable");
			b.OnEngineEnable();
			if (b is MonoBehaviour mb && !mb.m_started) s_pendingStart.Add(mb);
		}

		internal static void Disable(Behaviour b)
		{
			CallMessage(b, "OnDisable");
			b.OnEngineDisable();
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray()) {
				if (!go.IsLive) return;
				if (c.m_destroyed) continue;
				if (!c.m_awoken) Wake(c);
				else if (!(c is Behaviour b)) c.OnEngineEnable();
				else if (b.m_enabled) Enable(b);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Coroutine co in s_coroutines) if (co.m_owner.m_gameObject == go) co.m_done = true;
			foreach (Component c in go.m_components.ToArray()) {
				if (c.m_destroyed || !c.m_awoken) continue;
				if (!(c is Behaviour b)) c.OnEngineDisable();
				else if (b.m_enabled) Disable(b);
			}
		}

		// A new copy comes to life at once in the scene (when composing, with the rest of the scene afterwards).
		internal static void Introduce(GameObject go)
		{
			if (go.m_asset || Composing) return;
			if (go.IsLive) Activate(go);
			foreach (Transform child in go.transform.m_children.ToArray()) Introduce(child.gameObject);
		}

		internal static Type FindType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type t in types) if ((t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		#endregion

		#region Destroy

		internal static void QueueDestroy(Object o, float delay)
		{
			if (delay > 0f) s_delayed.Add(new KeyValuePair<Object, double>(o, s_now + delay));
			else s_doomed.Add(o);
		}

		static void ProcessDestroys()
		{
			foreach (var d in s_delayed.ToArray())
				if (d.Value <= s_now + 1e-7) { s_delayed.Remove(d); s_doomed.Add(d.Key); }
			while (s_doomed.Count > 0) {
				Object[] list = s_doomed.ToArray();
				s_doomed.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g) {
				bool live = g.IsLive;
				foreach (Component c in g.m_components.ToArray()) if (!(c is Transform)) Teardown(c, live);
				foreach (Transform child in g.transform.m_children.ToArray()) DestroyNow(child.gameObject);
				g.transform.m_parent?.m_children.Remove(g.transform);
				g.transform.m_destroyed = true;
				g.m_destroyed = true;
			} else if (o is Transform t) {
				Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			} else if (o is Component c) {
				Teardown(c, c.m_gameObject.IsLive);
				c.m_gameObject.m_components.Remove(c);
			} else {
				o.m_destroyed = true;
			}
		}

		static void Teardown(Component c, bool live)
		{
			if (c.m_destroyed) return;
			if (live && c.m_awoken) {
				if (!(c is Behaviour b)) c.OnEngineDisable();
				else if (b.m_enabled) Disable(b);
			}
			if (c.m_awoken) CallMessage(c, "OnDestroy");
			c.m_destroyed = true;
		}

		#endregion

		#region Invoke and coroutines

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
		{
			s_invokes.Add(new Invocation { Owner = owner, Name = name, At = s_now + time, Repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			foreach (Invocation i in s_invokes) if (i.Owner == owner && (name == null || i.Name == name)) i.Gone = true;
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return s_invokes.Any(i => !i.Gone && i.Owner == owner && (name == null || i.Name == name));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in s_invokes.ToArray()) {
				if (i.Gone || i.At > s_now + 1e-7) continue;
				if (i.Owner.m_destroyed) { i.Gone = true; continue; }
				if (i.Repeat > 0f) i.At += i.Repeat;
				else i.Gone = true;
				MethodInfo m = Message(i.Owner.GetType(), i.Name);
				if (m != null) Call(m, i.Owner, null);
				else { i.Gone = true; Debug.LogError("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Name + " couldn't be called."); }
			}
			s_invokes.RemoveAll(i => i.Gone);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (owner.m_destroyed || !owner.m_gameObject.IsLive) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_owner = owner, m_method = method };
			co.m_stack.Push(routine);
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in s_coroutines) if (co.m_owner == owner && (method == null || co.m_method == method)) co.m_done = true;
		}

		// Runs the coroutine up to its next wait; a yielded IEnumerator runs nested, a finished one resumes its waiters.
		static void Step(Coroutine co)
		{
			while (!co.m_done) {
				if (co.m_stack.Count == 0) {
					co.m_done = true;
					foreach (Coroutine w in s_coroutines.ToArray())
						if (!w.m_done && w.m_wait == co && Alive(w)) { w.m_wait = null; Step(w); }
					return;
				}
				IEnumerator top = co.m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { co.m_done = true; Debug.LogException(e); return; }
				if (co.m_done) return;
				if (!moved) { co.m_stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.m_stack.Push(inner); continue; }
				if (y is Coroutine child && child.m_done) continue;
				co.m_wait = y;
				co.m_frame = s_frameCount;
				if (y is WaitForSeconds s) co.m_until = s_now + s.m_Seconds;
				return;
			}
		}

		static bool Alive(Coroutine co)
		{
			if (!co.m_owner.m_destroyed && co.m_owner.m_gameObject.IsLive) return true;
			co.m_done = true;
			return false;
		}

		static void Resume(Phase phase)
		{
			foreach (Coroutine co in s_coroutines.ToArray()) {
				if (co.m_done || !Alive(co)) continue;
				object w = co.m_wait;
				bool ready;
				if (phase == Phase.Fixed) ready = w is WaitForFixedUpdate;
				else if (phase == Phase.EndOfFrame) ready = w is WaitForEndOfFrame;
				else ready = co.m_frame < s_frameCount && (w is WaitForSeconds ? s_now >= co.m_until - 1e-7
					: w is AsyncOperation op ? op.isDone : w is Coroutine c ? c.m_done : !(w is WaitForFixedUpdate || w is WaitForEndOfFrame));
				if (ready) { co.m_wait = null; Step(co); }
			}
		}

		#endregion
	}
}
