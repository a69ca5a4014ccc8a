// MainMenuScene: the sea and the decorative ships behind the menu, and the Android help pages.
using iBattleships.Versioning;
using UnityEngine;

public static partial class Scenes
{
	#region Sea and ships

	// A water whose texture scrolls (WaterMovementScript), shown by day or by night.
	private static GameObject MenuWater (string name, Transform parent)
	{
		GameObject water = New (name, parent, typeof(MeshFilter), typeof(MeshRenderer), typeof(WaterMovementScript));
		water.GetComponent<MeshFilter> ().sharedMesh = new Mesh { name = name };
		water.renderer.sharedMaterial = Prefabs.Material (name + "-material");
		return water;
	}

	// The ships that bob behind the menu with their parts moving by themselves; their tower lights follow day and night.
	private static void MenuShips ()
	{
		Transform ships = New ("Ships", null).transform;
		MenuShip ("Submarine", ships, new Vector3 (-30, 0, 40)).GetComponent<SubmarinePeriscopeScript> ().AutoStart = true;
		MenuShip ("Destroyer", ships, new Vector3 (0, 0, 60)).GetComponent<ShipCannonsScript> ().AutoStart = true;
		MenuShip ("Cruiser", ships, new Vector3 (35, 0, 50)).GetComponent<ShipCannonsScript> ().AutoStart = true;
	}

	private static GameObject MenuShip (string model, Transform ships, Vector3 position)
	{
		GameObject ship = (GameObject)Object.Instantiate (Resources.Load (model + "Prefab"));
		ship.name = model;
		ship.transform.parent = ships;
		ship.transform.localPosition = position;
		ship.GetComponent<ShipScript> ().BouncingAutoStart = true;
		return ship;
	}

	#endregion

	#region Help pages

	private static readonly string[] s_helpPages = { "HelpPage1", "HelpPage2", "HelpPage3" };

	// Android shows its help as pages that slide in at each touch (HelpScript), localized by their ".pt-BR" twins.
	private static void HelpPages (Transform panel)
	{
		if (GameVersionProvider.FactoryType != GameVersionFactoryType.Android) {
			return;
		}

		HelpScript help = New<HelpScript> ("HelpPages", panel);
		New ("First", help.transform, typeof(GUITexture));
		New ("Second", help.transform, typeof(GUITexture));
		help.Images = System.Array.ConvertAll (s_helpPages, page => (Texture)Prefabs.Texture (page));
	}

	#endregion

	// The scenes and assets beside the game's three scenes: the test runner's scene and the help pages' localized twins.
	private static void RegisterAmbient ()
	{
		EngineHost.RegisterScene ("TestScene", TestScene);

		foreach (string page in s_helpPages) {
			EngineHost.RegisterAsset (page + ".pt-BR", () => Prefabs.Texture (page + ".pt-BR"));
		}
	}

	// A scene as a test build starts: a root keeping the TestRunner, which loads MainScene.
	private static void TestScene ()
	{
		New ("TestRunner", New ("Tests", null).transform, typeof(TestRunner));
	}
}
