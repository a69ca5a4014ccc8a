// Replacement for the maker's framework (written from its callers): Skahal.HUD.EZGUI finders and extensions of EZGUI controls.
using System;
using System.Collections;
using UnityEngine;

namespace Skahal.HUD.EZGUI
{
	internal static class SHControlFinder
	{
		public static T Find<T>(string path) where T : Component
		{
			var go = GameObject.Find(path);
			return go == null ? null : go.GetComponent<T>();
		}
	}

	public static class SHUIButton
	{
		public static UIButton Find(string path)
		{
			return SHControlFinder.Find<UIButton>(path);
		}

		public static void SimulateTap(string path)
		{
			var control = SHControlFinder.Find<AutoSpriteControlBase>(path);
			if (control == null)
			{
				throw new ArgumentException("There is no EZGUI control at " + path);
			}
			control.SimulateTap();
		}
	}

	public static class SHUIRadioBtn
	{
		public static UIRadioBtn Find(string path)
		{
			return SHControlFinder.Find<UIRadioBtn>(path);
		}
	}

	public static class SHUISlider
	{
		public static UISlider Find(string path)
		{
			return SHControlFinder.Find<UISlider>(path);
		}
	}

	public static class SHUIStateToggleBtn
	{
		public static UIStateToggleBtn Find(string path)
		{
			return SHControlFinder.Find<UIStateToggleBtn>(path);
		}
	}

	public static class SHSpriteText
	{
		public static SpriteText Find(string path)
		{
			return SHControlFinder.Find<SpriteText>(path);
		}
	}

	public static class SHEZGUIExtensions
	{
		public static void SimulateTap(this AutoSpriteControlBase control)
		{
			control.Tap();
		}

		public static void RemoveFromEnd(this SpriteText label, float delay, float interval)
		{
			SH.StartCoroutine(RemoveCharacters(label, label.Text, delay, interval));
		}

		private static IEnumerator RemoveCharacters(SpriteText label, string text, float delay, float interval)
		{
			yield return new WaitForSeconds(delay);
			float elapsed = 0;
			while (label != null && label.Text == text && text.Length > 0)
			{
				elapsed += Time.deltaTime;
				int count = interval > 0 ? Mathf.Min(text.Length, (int)(elapsed / interval)) : text.Length;
				if (count > 0)
				{
					elapsed -= count * interval;
					text = text.Substring(0, text.Length - count);
					label.Text = text;
				}
				yield return null;
			}
		}
	}
}
