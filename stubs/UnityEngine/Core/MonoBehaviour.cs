// Stand-in for UnityEngine (Unity engine API): MonoBehaviour (Invoke, coroutines) and the yield instructions.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public bool useGUILayout { get; set; } = true;

		#region Invoke

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }

		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }

		public bool IsInvoking() { return EngineHost.IsInvoking(this, null); }

		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }

		#endregion

		#region Coroutines

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			foreach (MethodInfo m in EngineHost.Methods(GetType(), methodName)) {
				int n = m.GetParameters().Length;
				if (n > 1 || n == 1 && value == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
				return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, n == 0 ? null : new[] { value }), methodName);
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		// As Unity: stops only the coroutines that were started by that name.
		public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, methodName); }

		public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }

		#endregion

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal string m_method;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal int m_frame;
		internal double m_until;
		internal bool m_done;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_done;
		internal float m_progress;
		public bool isDone { get { return m_done; } }
		public float progress { get { return m_done ? 1f : m_progress; } }
		public int priority { get; set; }
	}
}
