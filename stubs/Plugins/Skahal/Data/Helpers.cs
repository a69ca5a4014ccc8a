// Replacement for the maker's framework (written from its callers): small static helpers (random, text, time, transform, color, audio, raycasts).
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

public static class RandomHelper
{
	public static bool NextBool()
	{
		return UnityEngine.Random.Range(0, 2) == 1;
	}
}

public static class StringHelper
{
	public static string FormatSingularOrPlural(int count, string singular, string plural, params object[] args)
	{
		return string.Format(Math.Abs(count) == 1 ? singular : plural, args);
	}
}

public static class TimeHelper
{
	// Format tokens: hh/h hours, mm/m minutes, ss/s seconds; the largest unit present carries the whole time.
	public static string GetFormatForSeconds(float seconds, string format)
	{
		var total = (long)Math.Max(0f, seconds);
		bool hasHours = format.IndexOf('h') >= 0, hasMinutes = format.IndexOf('m') >= 0;
		long h = total / 3600, m = hasHours ? total / 60 % 60 : total / 60, s = hasHours || hasMinutes ? total % 60 : total;

		return Regex.Replace(format, "h+|m+|s+", token =>
		{
			var value = token.Value[0] == 'h' ? h : token.Value[0] == 'm' ? m : s;
			return value.ToString(new string('0', token.Value.Length), CultureInfo.InvariantCulture);
		});
	}
}

public static class TransformHelper
{
	public static void SetPositionX(this Transform transform, float x)
	{
		var position = transform.position;
		position.x = x;
		transform.position = position;
	}

	public static void SetPositionY(this Transform transform, float y)
	{
		var position = transform.position;
		position.y = y;
		transform.position = position;
	}
}

public static class ColorHelper
{
	public static Color New(Color color, float alpha)
	{
		return new Color(color.r, color.g, color.b, alpha);
	}
}

public static class AudioClipHelper
{
	public static void PlayOneShotRandom(AudioSource source, AudioClip[] clips, float volume)
	{
		if (source != null && clips != null && clips.Length > 0)
		{
			var clip = clips[UnityEngine.Random.Range(0, clips.Length)];

			if (clip != null)
			{
				source.PlayOneShot(clip, volume);
			}
		}
	}
}

public static class AudioListenerHelper
{
	public static void TurnOff()
	{
		AudioListener.pause = true;
	}

	public static void TurnOn()
	{
		AudioListener.pause = false;
	}
}

public static class SHRaycastHit
{
	public static bool ContainsTag(RaycastHit[] hits, string tag)
	{
		return FindByTag(hits, tag).transform != null;
	}

	// The first hit whose object has the tag; an empty hit (no transform) when none has.
	public static RaycastHit FindByTag(RaycastHit[] hits, string tag)
	{
		if (hits != null)
		{
			foreach (var hit in hits)
			{
				if (hit.transform != null && hit.transform.gameObject.tag == tag)
				{
					return hit;
				}
			}
		}

		return new RaycastHit();
	}
}
