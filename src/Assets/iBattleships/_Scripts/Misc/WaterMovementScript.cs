/*
 * Scrolls the renderer's material texture diagonally, offsetting both axes by elapsed time times
 * ScrollSpeed.
 */
using UnityEngine;

public class WaterMovementScript : MonoBehaviour 
{
	private Material m_material;

	public float ScrollSpeed 	= 0.25f;

	private void Awake () 
	{
		m_material				= renderer.material;
	}

	private void FixedUpdate () 
	{
		float offset			= Time.time * ScrollSpeed;
		m_material.mainTextureOffset = new Vector2(offset, offset);
	}
}
