using System;
using UnityEngine;

public class TextureGlobalization
{
	/// <summary>
	/// Prepares the specified textures for globalization.
	/// </summary>
	/// <param name="textures">The textures to prepare.</param>
	public Texture[] Prepare(Texture[] textures)
	{
		int textureCount = textures.Length;
		var preparedTextures = new Texture[textureCount];

		for (int i=0; i<textureCount; i++)
		{
			preparedTextures[i] = Prepare(textures[i]);
		}

		return preparedTextures;
	}

	/// <summary>
	/// Prepares the specified texture for globalization.
	/// </summary>
	/// <param name="texture">The texture to prepare.</param>
	public Texture Prepare(Texture texture)
	{
		string currentCulture = SHGlobalization.CurrentCulture.Name;

		if (currentCulture.Equals("en-US"))
		{
			return texture;
		}

		string localizedTextureName = texture.name + "." + currentCulture;
		var loadedTexture = Resources.Load(localizedTextureName);

		if (loadedTexture == null)
		{
			throw new InvalidOperationException("Nao foi possivel carregar a textura " + localizedTextureName);
		}

		return Resources.Load(localizedTextureName) as Texture;
	}
}
