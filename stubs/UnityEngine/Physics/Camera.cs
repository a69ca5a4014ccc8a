// Stand-in for UnityEngine (Unity engine API): Camera (perspective and orthographic projection, screen (0,0) bottom-left).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float m_FieldOfView = 60f, m_OrthographicSize = 5f, m_Near = 0.3f, m_Far = 1000f, m_Depth, m_Aspect = -1f;
		bool m_Orthographic;
		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		int m_CullingMask = -1;
		Color m_BackgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

		public static Camera main
		{
			get
			{
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera c = o as Camera;
					if (c != null && c.enabled && c.gameObject.active && c.gameObject.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float nearClipPlane { get { return m_Near; } set { m_Near = value; } }
		public float farClipPlane { get { return m_Far; } set { m_Far = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
		public float aspect { get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); } set { m_Aspect = value; } }
		public void ResetAspect() { m_Aspect = -1f; }

		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
			set { m_Rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		// Half extents of the view at distance z in front of the camera.
		Vector2 HalfView(float z)
		{
			float hh = m_Orthographic ? m_OrthographicSize : z * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(hh * aspect, hh);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 hv = HalfView(l.z);
			if (hv.y == 0f) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3((l.x / hv.x + 1f) * 0.5f, (l.y / hv.y + 1f) * 0.5f, l.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 hv = HalfView(position.z);
			Vector3 l = new Vector3((position.x * 2f - 1f) * hv.x, (position.y * 2f - 1f) * hv.y, position.z);
			return transform.position + transform.rotation * l;
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, m_Near));
			return new Ray(o, m_Orthographic ? transform.rotation * Vector3.forward : o - transform.position);
		}

		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}
}
