// Stand-in for the maker's iTweenHelper (Skahal), over iTween: starts tweens from key/value pairs.
using UnityEngine;

public static class iTweenHelper
{
	public static void MoveTo(GameObject target, params object[] args) { iTween.Launch(target, "moveto", args); }

	public static void RotateTo(GameObject target, params object[] args) { iTween.Launch(target, "rotateto", args); }

	public static void RotateBy(GameObject target, params object[] args) { iTween.Launch(target, "rotateby", args); }

	public static void ScaleTo(GameObject target, params object[] args) { iTween.Launch(target, "scaleto", args); }

	public static void ValueTo(GameObject target, params object[] args) { iTween.Launch(target, "valueto", args); }
}
