// Replacement for the maker's framework (written from its callers): TestScript, the in-engine test runner, and TestMethodState.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class TestMethodState
{
	public int timesCalled;

	public TestMethodState(string name)
	{
		Name = name;
	}

	public string Name { get; private set; }
	public bool IsComplete { get; private set; }
	public float SecondsToWait { get; private set; }

	public TestMethodState Complete()
	{
		IsComplete = true;
		return this;
	}

	public TestMethodState WaitForSeconds(float seconds)
	{
		SecondsToWait = seconds;
		return this;
	}
}

public class TestScript : MonoBehaviour
{
	private readonly List<GameObject> m_created = new List<GameObject>();

	public float StartDelay = 1f;
	public int Passed { get; private set; }
	public int Failed { get; private set; }
	public bool IsFinished { get; private set; }

	public TestScript()
	{
	}

	public virtual void SetUp()
	{
	}

	protected GameObject New(string name)
	{
		var asset = Resources.Load(name + "Prefab");
		if (asset == null)
		{
			asset = Resources.Load(name);
		}
		if (asset == null)
		{
			throw new ArgumentException("There is no asset named " + name + "Prefab or " + name);
		}
		var go = (GameObject)Instantiate(asset);
		m_created.Add(go);
		return go;
	}

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(StartDelay);
		var methods = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => m.ReturnType == typeof(TestMethodState) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(TestMethodState))
			.OrderBy(m => m.MetadataToken).ToArray();
		foreach (var method in methods)
		{
			var state = new TestMethodState(GetType().Name + "." + method.Name);
			string failure = Call(SetUp);
			while (failure == null)
			{
				state.WaitForSeconds(0);
				failure = Call(() => method.Invoke(this, new object[] { state }));
				if (failure != null || state.IsComplete)
				{
					break;
				}
				yield return state.SecondsToWait > 0 ? new WaitForSeconds(state.SecondsToWait) : null;
				state.timesCalled++;
			}
			if (failure == null)
			{
				Passed++;
				Debug.Log("Test passed: " + state.Name);
			}
			else
			{
				Failed++;
				Debug.LogError("Test failed: " + state.Name + ": " + failure);
			}
			foreach (var go in m_created)
			{
				if (go != null)
				{
					Destroy(go);
				}
			}
			m_created.Clear();
			yield return null;
		}
		IsFinished = true;
		Debug.Log(string.Format("Tests of {0}: {1} passed, {2} failed", GetType().Name, Passed, Failed));
	}

	private static string Call(Action action)
	{
		try
		{
			action();
			return null;
		}
		catch (Exception ex)
		{
			var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
			return inner.Message;
		}
	}
}
