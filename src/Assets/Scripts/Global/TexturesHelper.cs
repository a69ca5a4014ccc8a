/*
 * Loads the back-button texture from Resources once, on first use.
 */
using UnityEngine;

public static class TexturesHelper {
	
	public static Texture2D ButtonBackTexture = (Texture2D) Resources.Load("ButtonBack");
}
