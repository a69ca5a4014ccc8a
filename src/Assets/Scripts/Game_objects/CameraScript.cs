/*
 * Frames the game from straight above. Each public call records a CameraState and places the
 * camera through MoveTo, which picks the height, or orthographic size, that fits a whole board.
 * ShowBoard also drops any followed missile and sends the board message only when the board
 * exists. The follow runs in LateUpdate while the state is FollowingMissile and the missile is
 * non-null and active.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/CameraScript")]
[RequireComponent(typeof(Camera))]
public class CameraScript : MonoBehaviour {

	#region Fields

	// Board centre from its position, as BoardScript.BuildSquares lays the squares (m_left = x - 31.25, m_top = z - 21.25).
	private static readonly Vector3 s_boardCenterOffset = new Vector3(0.25f, 0, -0.25f);
	/// <summary>
	/// Half the board's size along x and z; MoveTo frames whichever of the two needs more height.
	/// </summary>
	private static readonly float s_boardHalfWidth = Config.BoardHorizontalSquares * Config.SquareWidth / 2;
	private static readonly float s_boardHalfDepth = Config.BoardVerticalSquares * Config.SquareHeight / 2;

	public float Margin = 1.1f;
	public float HitShipHeightFactor = 0.5f;
	public float MissileHeight = 30f;

	private GameObject m_missile;

	#endregion

	#region Properties

	public static CameraScript Instance { get; private set; }

	public CameraState State { get; private set; }

	#endregion

	#region Unity methods

	void Awake () {
		Instance = this;
		transform.rotation = Quaternion.Euler(90, 0, 0);
	}

	void OnDestroy () {
		if (Instance == this) {
			Instance = null;
		}
	}

	void LateUpdate () {
		if (State == CameraState.FollowingMissile && m_missile != null && m_missile.active) {
			transform.position = m_missile.transform.position + new Vector3(0, MissileHeight, 0);
		}
	}

	#endregion

	#region Public methods

	public void ShowPlayerBoard () {
		ShowBoard(BoardScript.PlayerBoard, CameraState.ShowingPlayerBoard, "OnPlayerBoardShowing");
	}

	public void ShowEnemyBoard () {
		ShowBoard(BoardScript.EnemyBoard, CameraState.ShowingEnemyBoard, "OnEnemyBoardShowing");
	}

	public void ShowManualDeploy () {
		ShowBoard(BoardScript.PlayerBoard, CameraState.ShowingManualDeploy, "OnPlayerBoardShowing");
	}

	public void ShowTurnTargetBoard () {
		if (PlayerScript.Instance.IsMyTurn) {
			ShowEnemyBoard();
		}
		else {
			ShowPlayerBoard();
		}
	}

	public void ShowHitShip (GameObject ship) {
		State = CameraState.ShowingHitShip;
		Vector3 position = ship.transform.position;
		MoveTo(new Vector3(position.x, 0, position.z), HitShipHeightFactor);
	}

	public void FollowMissile (GameObject missile) {
		State = CameraState.FollowingMissile;
		m_missile = missile;
		// Calling LateUpdate here puts the camera over the missile at once instead of on the next
		// frame.
		LateUpdate();
	}

	#endregion

	#region Private methods

	private void ShowBoard (GameObject board, CameraState state, string message) {
		State = state;
		m_missile = null;

		if (board != null) {
			MoveTo(board.transform.position + s_boardCenterOffset, 1);
			Messenger.Send(message);
		}
	}

	// Looks straight down at the point, from the height that frames a whole board (times the factor).
	private void MoveTo (Vector3 center, float heightFactor) {
		Camera cam = GetComponent<Camera>();
		// Half view height needed: half depth, or half width over aspect when the width limits;
		// e.g. half width 10, half depth 6, aspect 1.5 gives max(6, 6.67) × Margin 1.1 ≈ 7.33.
		float halfHeight = Mathf.Max(s_boardHalfDepth, s_boardHalfWidth / cam.aspect) * Margin * heightFactor;
		float height;

		if (cam.orthographic) {
			cam.orthographicSize = halfHeight;
			height = 100;
		}
		else {
			// The distance at which half the vertical field of view covers halfHeight; fieldOfView
			// 60 and 7.33 give 7.33 / tan 30° ≈ 12.7.
			height = halfHeight / Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		transform.rotation = Quaternion.Euler(90, 0, 0);
		transform.position = new Vector3(center.x, center.y + height, center.z);
	}

	#endregion
}
