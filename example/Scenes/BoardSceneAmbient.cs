// BoardScene: what dresses the battle besides the world and the HUD.
using UnityEngine;

public static partial class Scenes
{
	// A quad over the HUD, hidden until it fades in as the combat starts (VisibleOnCombatStartScript).
	private static void BoardAmbient ()
	{
		GameObject frame = New ("CombatFrame", GameObject.Find ("HUD").transform, typeof(GUIQuadObj), typeof(VisibleOnCombatStartScript));
		frame.GetComponent<GUIQuadObj> ().Visible = false;
	}
}
