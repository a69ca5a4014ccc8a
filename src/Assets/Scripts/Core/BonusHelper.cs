public static class BonusHelper
{

	/// <summary>
	/// Gets a value indicating whether this <see cref="BonusHelper"/> can execute in multiplayer mode.
	/// </summary>
	/// <value><c>true</c> if can execute in multiplayer mode; otherwise, <c>false</c>.</value>
	public static bool CanExecuteInMultiplayerMode
	{
		get
		{
			return !(LevelLoaderScript.Instance.GameMode == GameMode.Multiplayer && !PlayerScript.Instance.IsMyTurn);
		}
	}
}
