/*
 * Fixed layout numbers for the two boards, their grid squares and ship heights, plus the world
 * positions of the server and client boards, which any code can read without an instance.
 */
using UnityEngine;

public static class Config {

	public const int BoardXDistanceFromCenter = 60;
	public const int BoardWidth = 67;
	public const int BoardHeight = 45;
	/// <summary>
	/// The division is done on ints, so 67 / 2 gives 33 and the float holds 33, not 33.5; likewise
	/// the half height is 22.
	/// </summary>
	public const float BoardHalfWidth = BoardWidth / 2;
	public const float BoardHalfHeight = BoardHeight / 2;
	public const int BoardHorizontalSquares = 9;
	public const int BoardVerticalSquares = 6;
	public const float SquareWidth = 7;
	public const float SquareHeight = 7;
	public const float ShipY = 2f;
	public const int NetworkViewGroup = 1;
	public const int BonusPerBoard = 18;
	public const int ShipSmokeY = 0;
	public static readonly Vector3 ServerBoardPosition = new Vector3 (-100, 0, 0);
	public static readonly Vector3 ClientBoardPosition = new Vector3 (100, 0, 0);
	/// <summary>
	/// 100 - (-100) = 200 world units between the two boards.
	/// </summary>
	public static float XDistanceBetweenBoards = ClientBoardPosition.x - ServerBoardPosition.x;
	/// <summary>
	/// The height is ShipY - ShipSmokeY = 2 - 0 = 2.
	/// </summary>
	public static readonly Vector3 SquareSize = new Vector3(SquareWidth, ShipY - ShipSmokeY, SquareHeight);
	public static readonly float SquareY = 0f;
}
