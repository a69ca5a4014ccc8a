// Stand-in for UnityEngine (Unity engine API): Screen (size set by the host).
namespace UnityEngine
{
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public sealed class Screen
	{
		/// <summary>
		/// Stays 1024 by 768 until HostSetSize, whereas Unity reports the real window.
		/// </summary>
		static int s_Width = 1024, s_Height = 768;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static int sleepTimeout { get; set; } = -2;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

		public static void HostSetSize(int w, int h) { s_Width = w; s_Height = h; }
	}
}
