// Stand-in for UnityEngine (Unity engine API): Collider, BoxCollider, SphereCollider, Rigidbody, PhysicMaterial.
namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
		public float dynamicFriction = 0.6f, staticFriction = 0.6f, bounciness;

		public PhysicMaterial() { name = ""; }
		public PhysicMaterial(string name) { this.name = name; }
	}

	public class Collider : Component
	{
		bool m_Enabled = true, m_IsTrigger, m_OwnsMaterial;
		PhysicMaterial m_Material;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		public PhysicMaterial sharedMaterial { get { return m_Material; } set { m_Material = value; m_OwnsMaterial = false; } }

		// Reading `material` gives this collider its own copy of the shared one, named "<name> (Instance)".
		public PhysicMaterial material
		{
			get
			{
				if (!m_OwnsMaterial || m_Material == null)
				{
					PhysicMaterial s = m_Material;
					PhysicMaterial m = new PhysicMaterial((s != null ? s.name : "Default") + " (Instance)");
					if (s != null) { m.dynamicFriction = s.dynamicFriction; m.staticFriction = s.staticFriction; m.bounciness = s.bounciness; }
					m_Material = m; m_OwnsMaterial = true;
				}
				return m_Material;
			}
			set { m_Material = value; m_OwnsMaterial = true; }
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			return Physics.Live(this) && Physics.Shape.Of(this).Raycast(ray, distance, this, out hitInfo);
		}
	}

	public class BoxCollider : Collider
	{
		Vector3 m_Center = Vector3.zero, m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
	}

	public class SphereCollider : Collider
	{
		Vector3 m_Center = Vector3.zero;
		float m_Radius = 0.5f;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
	}

	// Kept as told: the game moves its rigidbodies itself (kinematic use); no forces are integrated.
	public class Rigidbody : Component
	{
		bool m_IsKinematic, m_UseGravity = true, m_DetectCollisions = true;
		float m_Mass = 1f, m_Drag, m_AngularDrag = 0.05f;

		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool detectCollisions { get { return m_DetectCollisions; } set { m_DetectCollisions = value; } }
		public float mass { get { return m_Mass; } set { m_Mass = value; } }
		public float drag { get { return m_Drag; } set { m_Drag = value; } }
		public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value; } }
	}
}
