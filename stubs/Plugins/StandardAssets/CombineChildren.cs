// Stand-in for Unity Standard Assets: CombineChildren (keeps its setting; meshes are not combined here).
using UnityEngine;

public class CombineChildren : MonoBehaviour
{
	public bool generateTriangleStrips = true;
}
