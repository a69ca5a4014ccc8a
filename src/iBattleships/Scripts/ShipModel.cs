/// <summary>
/// The ship kinds; Globalization picks sinking lines by this value.
/// </summary>
public enum ShipModel
{
	Submarine,
	Destroyer,
	Cruiser,
	Battleship,
	GhostShip
}
