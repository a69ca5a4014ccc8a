// Replacement for the maker's framework (written from its callers): Messenger broadcasts and MessageReceiverScript.
using System.Collections.Generic;
using UnityEngine;

public static class Messenger
{
	#region Fields
	private static readonly Dictionary<string, List<GameObject>> s_receivers = new Dictionary<string, List<GameObject>>();
	#endregion

	static Messenger()
	{
		EngineHost.Resetting += s_receivers.Clear;
	}

	#region Public methods
	public static void Register(GameObject receiver, params string[] messages)
	{
		foreach (var message in messages)
		{
			List<GameObject> list;
			if (!s_receivers.TryGetValue(message, out list))
			{
				s_receivers[message] = list = new List<GameObject>();
			}
			if (!list.Contains(receiver))
			{
				list.Add(receiver);
			}
		}
	}

	public static void Unregister(GameObject receiver, params string[] messages)
	{
		foreach (var message in messages)
		{
			List<GameObject> list;
			if (s_receivers.TryGetValue(message, out list))
			{
				list.Remove(receiver);
			}
		}
	}

	public static void Send(string message)
	{
		Deliver(message, false, null);
	}

	public static void Send(string message, object argument)
	{
		Deliver(message, true, argument);
	}
	#endregion

	#region Private methods
	private static void Deliver(string message, bool hasArgument, object argument)
	{
		List<GameObject> list;
		if (!s_receivers.TryGetValue(message, out list))
		{
			return;
		}
		list.RemoveAll(go => go == null);
		foreach (var go in list.ToArray())
		{
			if (go == null)
			{
				continue;
			}
			if (hasArgument)
			{
				go.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	#endregion
}

public class MessageReceiverScript : MonoBehaviour
{
	public string[] Messages;
	private string[] m_registered;

	private void OnEnable()
	{
		Sync();
	}

	private void Update()
	{
		if (m_registered != Messages)
		{
			Sync();
		}
	}

	private void OnDisable()
	{
		Sync(null);
	}

	private void Sync()
	{
		Sync(Messages);
	}

	private void Sync(string[] messages)
	{
		if (m_registered != null)
		{
			Messenger.Unregister(gameObject, m_registered);
		}
		m_registered = messages;
		if (messages != null)
		{
			Messenger.Register(gameObject, messages);
		}
	}
}
