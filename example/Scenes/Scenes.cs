// The scenes and prefabs as Unity's editor would hold them, composed with only what the scripts look up or bind.
using System;
using iBattleships.Versioning;
using UnityEngine;

public static partial class Scenes
{
	public static void Register (GameVersionFactoryType version)
	{
		EngineHost.RegisterScene ("MainScene", () => MainScene (version));
		EngineHost.RegisterScene ("MainMenuScene", MainMenuScene);
		EngineHost.RegisterScene ("BoardScene", BoardScene);
		Prefabs.Register ();
		RegisterAmbient ();
	}

	public static GameObject New (string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject (name);

		if (parent != null) {
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}

		foreach (Type type in components) {
			go.AddComponent (type);
		}

		return go;
	}

	public static T New<T> (string name, Transform parent) where T : Component
	{
		return New (name, parent, typeof(T)).GetComponent<T> ();
	}
}
