// Replacement for the maker's framework (written from its callers): PoolScript and PoolsManager (named object pools).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class PoolScript : MonoBehaviour
{
	private readonly List<GameObject> m_objects = new List<GameObject>();

	public string PoolName
	{
		get
		{
			string name = GetType().Name;
			return name.EndsWith("PoolScript", StringComparison.Ordinal) ? name.Substring(0, name.Length - "PoolScript".Length) : name;
		}
	}

	#region Abstract members
	protected abstract GameObject CreateObject();
	protected abstract void EnableObject(GameObject goInPool);
	protected abstract void DisableObject(GameObject goInPool);
	protected abstract bool IsObjectEnabled(GameObject goInPool);
	#endregion

	protected virtual void Awake()
	{
		PoolsManager.Add(this);
	}

	internal GameObject Take(Vector3? position)
	{
		m_objects.RemoveAll(go => go == null);
		GameObject taken = m_objects.Find(go => !IsObjectEnabled(go));
		if (taken == null)
		{
			taken = CreateObject();
			m_objects.Add(taken);
		}
		if (position.HasValue)
		{
			taken.transform.position = position.Value;
		}
		EnableObject(taken);
		return taken;
	}

	internal void Release(GameObject goInPool, float delay)
	{
		if (delay > 0)
		{
			StartCoroutine(ReleaseLater(goInPool, delay));
		}
		else if (goInPool != null)
		{
			DisableObject(goInPool);
		}
	}

	private IEnumerator ReleaseLater(GameObject goInPool, float delay)
	{
		yield return new WaitForSeconds(delay);
		Release(goInPool, 0);
	}
}

public static class PoolsManager
{
	private static readonly Dictionary<string, PoolScript> s_pools = new Dictionary<string, PoolScript>();

	static PoolsManager()
	{
		EngineHost.Resetting += s_pools.Clear;
	}

	#region Public methods
	public static GameObject GetGameObject(string poolName)
	{
		return GetPool(poolName).Take(null);
	}

	public static GameObject GetGameObject(string poolName, Vector3 position)
	{
		return GetPool(poolName).Take(position);
	}

	public static void ReleaseGameObject(string poolName, GameObject goInPool)
	{
		GetPool(poolName).Release(goInPool, 0);
	}

	public static void ReleaseGameObject(string poolName, GameObject goInPool, float delay)
	{
		GetPool(poolName).Release(goInPool, delay);
	}
	#endregion

	internal static void Add(PoolScript pool)
	{
		s_pools[pool.PoolName] = pool;
	}

	private static PoolScript GetPool(string poolName)
	{
		PoolScript pool;
		if (!s_pools.TryGetValue(poolName, out pool) || pool == null)
		{
			foreach (PoolScript found in UnityEngine.Object.FindObjectsOfType(typeof(PoolScript)))
			{
				Add(found);
			}
			if (!s_pools.TryGetValue(poolName, out pool) || pool == null)
			{
				throw new InvalidOperationException("There is no pool named '" + poolName + "' in the scene.");
			}
		}
		return pool;
	}
}
