using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/BirdScript")]
public class BirdScript : MonoBehaviour {

	#region Public fields

	public float Height = 20F;

	public float Distance = 150F;

	public float FlyTime = 10F;

	#endregion

	#region Messages

	private void Fly () {
		//Crosses the sky from one side to the other, starting from the side it last reached.
		float side = (transform.position.x > 0) ? 1F : -1F;
		transform.position = new Vector3(side * Distance, Height, transform.position.z);

		iTweenHelper.MoveTo(gameObject,
			"x", -side * Distance,
			"time", FlyTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "FlyComplete");
	}

	private void FlyComplete () {
		gameObject.SetActiveRecursively(false);
	}

	#endregion
}
