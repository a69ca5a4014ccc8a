// Stand-in for UnityEngine (Unity engine API): Random (seedable).
namespace UnityEngine
{
	public sealed class Random
	{
		static int s_Seed = System.Environment.TickCount;
		static System.Random s_Rng = new System.Random(s_Seed);

		public static int seed { get { return s_Seed; } set { s_Seed = value; s_Rng = new System.Random(value); } }

		/// <summary>
		/// NextDouble stays below 1, so value and the float Range never reach their top end here,
		/// unlike Unity's, which include it.
		/// </summary>
		public static float value { get { return (float)s_Rng.NextDouble(); } }

		public static float Range(float min, float max) { return min + (max - min) * (float)s_Rng.NextDouble(); }

		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return s_Rng.Next(min, max);
			return min - s_Rng.Next(0, min - max);
		}

		public static Vector3 insideUnitSphere
		{
			get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; }
		}
		public static Vector2 insideUnitCircle
		{
			get { Vector2 v; do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; }
		}
		public static Vector3 onUnitSphere { get { Vector3 v; do v = insideUnitSphere; while (v.sqrMagnitude < 1E-06f); return v.normalized; } }
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
