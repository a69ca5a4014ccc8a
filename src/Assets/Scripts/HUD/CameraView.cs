/// <summary>
/// Two camera views; EnemyTop is 0 and so the default value.
/// </summary>
public enum CameraView
{
	EnemyTop,
	PlayerTop
}
