/*
 * Animates water by shifting each vertex's texture coordinates every frame by a sine and cosine of
 * time and the vertex's x and z, leaving the vertices themselves unchanged.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Environment/WaterController")]
public class WaterController : MonoBehaviour
{
	public float Rate = 10.0f;
	public float Speed = 0.9f;
    public float Intensity = 0.003f;
	
	private Mesh m_mesh;
	private Vector3[] m_verts;
	private Vector2[] m_uvs0, m_uvs;
	private int m_size;
	
	
	#region Monobehaviour methods

	private void Start() {
		m_mesh = GetComponent<MeshFilter>().mesh;
        m_verts = m_mesh.vertices;
        m_uvs0 = m_mesh.uv;
		m_size = m_verts.Length;
        m_uvs = new Vector2[m_size];
	}
	
	private void Update() {
        var t = Time.time * Speed;
        
		for (int i = 0; i < m_size; i++) {
			Vector3 v = m_verts[i];
			Vector2 u = new Vector2(Mathf.Sin(t + v.x * Rate), Mathf.Cos(t + v.z * Rate));
            // Offsets start from the original UVs each frame, so they stay within Intensity per
            // axis and never accumulate.
            m_uvs[i] = m_uvs0[i] + Intensity * u;
		}
		
		m_mesh.uv = m_uvs;
	}
	#endregion
}
