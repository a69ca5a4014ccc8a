/// <summary>
/// What CameraScript is framing: a board, a hit ship or a missile.
/// </summary>
public enum CameraState
{
	ShowingPlayerBoard,
	ShowingEnemyBoard,
	ShowingManualDeploy,
	ShowingHitShip,
	FollowingMissile
}
