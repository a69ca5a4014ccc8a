// Stand-in for EZGUI (Above and Beyond Software): SpriteRoot, AutoSpriteBase and SpriteText.
using UnityEngine;

public abstract class SpriteRoot : MonoBehaviour
{
	protected bool m_hidden;

	public virtual void Hide(bool tf) { m_hidden = tf; }

	public bool IsHidden() { return m_hidden; }
}

public abstract class AutoSpriteBase : SpriteRoot
{
}

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;
	private bool m_hidden;

	public string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			EZGUIHost.TextSet(this, m_hidden, text);
		}
	}

	/// <summary>
	/// Only sets a flag here; EZGUI's Hide also stops drawing the text.
	/// </summary>
	public void Hide(bool tf) { m_hidden = tf; }

	public bool IsHidden() { return m_hidden; }

	public void SetColor(Color c) { color = c; }

	public void SetCharacterSize(float size) { characterSize = size; }
}
