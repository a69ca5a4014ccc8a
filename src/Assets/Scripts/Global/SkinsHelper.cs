/*
 * Loads the menu GUI skin from Resources once, on first use.
 */
using UnityEngine;

public static class SkinsHelper {

	public static GUISkin MenuSkin = (GUISkin) Resources.Load ("MenuGUISkin");
}
