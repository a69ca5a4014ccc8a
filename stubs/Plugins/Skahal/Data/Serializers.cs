// Replacement for the maker's framework (written from its callers): text serializers for vectors, rotations and flags.
using System;
using System.Globalization;
using UnityEngine;

// Components are joined with ';' (never '|', '_', '=' or ',', which the game's messages use), invariant culture, round-trip precision.
internal static class SHComponentsSerializer
{
	public const char Separator = ';';

	public static string Join(params float[] components)
	{
		var texts = new string[components.Length];

		for (int i = 0; i < components.Length; i++)
		{
			texts[i] = components[i].ToString("R", CultureInfo.InvariantCulture);
		}

		return string.Join(Separator.ToString(), texts);
	}

	public static float[] Split(string serialized, int count)
	{
		var texts = (serialized ?? string.Empty).Trim().Split(Separator);

		if (texts.Length != count)
		{
			throw new FormatException(string.Format("Expected {0} components separated by '{1}': '{2}'.", count, Separator, serialized));
		}

		var components = new float[count];

		for (int i = 0; i < count; i++)
		{
			components[i] = float.Parse(texts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		return components;
	}

	public static T[] SplitMany<T>(string serialized, Func<string, T> deserialize)
	{
		var items = (serialized ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
		return Array.ConvertAll(items, i => deserialize(i));
	}
}

public static class Vector3Helper
{
	public static string Serialize(Vector3 vector)
	{
		return SHComponentsSerializer.Join(vector.x, vector.y, vector.z);
	}

	public static string Serialize(params Vector3[] vectors)
	{
		return string.Join("|", Array.ConvertAll(vectors ?? new Vector3[0], v => Serialize(v)));
	}

	public static Vector3 Deserialize(string serialized)
	{
		var c = SHComponentsSerializer.Split(serialized, 3);
		return new Vector3(c[0], c[1], c[2]);
	}

	public static Vector3[] DeserializeMany(string serialized)
	{
		return SHComponentsSerializer.SplitMany(serialized, Deserialize);
	}
}

public static class QuaternionHelper
{
	public static string Serialize(Quaternion rotation)
	{
		return SHComponentsSerializer.Join(rotation.x, rotation.y, rotation.z, rotation.w);
	}

	public static Quaternion Deserialize(string serialized)
	{
		var c = SHComponentsSerializer.Split(serialized, 4);
		return new Quaternion(c[0], c[1], c[2], c[3]);
	}

	public static Quaternion[] DeserializeMany(string serialized)
	{
		return SHComponentsSerializer.SplitMany(serialized, Deserialize);
	}
}

public static class Serializer
{
	public static string SerializeVector2(Vector2 vector)
	{
		return SHComponentsSerializer.Join(vector.x, vector.y);
	}

	public static Vector2 DeserializeVector2(string serialized)
	{
		var c = SHComponentsSerializer.Split(serialized, 2);
		return new Vector2(c[0], c[1]);
	}
}

public static class BoolHelper
{
	public static string Serialize(bool value)
	{
		return value ? "1" : "0";
	}

	public static bool Deserialize(string serialized)
	{
		var text = (serialized ?? string.Empty).Trim();
		return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
	}
}
