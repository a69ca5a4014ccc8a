/// <summary>
/// Returns false only in multiplayer when the local player is not the host; single player and the
/// host get the default side.
/// </summary>
public static class MultiplayerHelper
{
    public static bool IsPlayerInDefaultBoardSide()
    {
        return !(LevelLoaderScript.Instance.GameMode == GameMode.Multiplayer && !PlayerScript.Instance.IsHost);
    }
}
