/*
 * Returns a random line from the current culture's text tables. Texts is read again on every call,
 * so ChangeCulture takes effect on the next lookup: "pt-BR" gets the Portuguese set and any other
 * culture gets the English one. Textures is a single shared instance.
 */
using System.Globalization;
using UnityEngine;

public static class Globalization
{
	#region Fields

	private static readonly ITextGlobalization s_enUs = new EnUsTextGlobalization();
	private static readonly ITextGlobalization s_ptBr = new PtBrTextGlobalization();
	private static readonly TextureGlobalization s_textures = new TextureGlobalization();

	#endregion

	#region Properties

	public static ITextGlobalization Texts
	{
		get { return SHGlobalization.CurrentCulture.Name == "pt-BR" ? s_ptBr : s_enUs; }
	}

	public static TextureGlobalization Textures
	{
		get { return s_textures; }
	}

	#endregion

	#region Methods

	public static void ChangeCulture(string culture)
	{
		SHGlobalization.CurrentCulture = new CultureInfo(culture);
	}

	public static string GetRandomYouHitSomething()
	{
		return GetRandom(Texts.YouHitSomething);
	}

	public static string GetRandomYouSankShip(GameObject ship)
	{
		string[] general = Texts.YouSankShip;
		string[] byModel = null;

		switch (ShipScript.GetModel(ship))
		{
			case ShipModel.Submarine:
				byModel = Texts.YouSankSubmarine;
				break;
			case ShipModel.Destroyer:
				byModel = Texts.YouSankDestroyer;
				break;
			case ShipModel.Battleship:
				byModel = Texts.YouSankBattleship;
				break;
		}

		// Cruiser, GhostShip and any other model draw from the general lines only.
		if (byModel == null)
		{
			return GetRandom(general);
		}

		// General and model lines form one pool: with 3 general and 2 model lines, index 0–2 picks
		// general[index] and 3–4 picks byModel[index - 3].
		int index = Random.Range(0, general.Length + byModel.Length);
		return index < general.Length ? general[index] : byModel[index - general.Length];
	}

	public static string GetRandomEnemyUsedDoubleDamageBonus()
	{
		return GetRandom(Texts.EnemyUsedDoubleDamageBonus);
	}

	public static string GetRandomEnemyUsedForceFieldBonus()
	{
		return GetRandom(Texts.EnemyUsedForceFieldBonus);
	}

	public static string GetRandomEnemyUsedGhostShipBonus()
	{
		return GetRandom(Texts.EnemyUsedGhostShipBonus);
	}

	public static string GetRandomEnemyUsedMultifireBonus()
	{
		return GetRandom(Texts.EnemyUsedMultifireBonus);
	}

	public static string GetRandomEnemyUsedRadarBonus()
	{
		return GetRandom(Texts.EnemyUsedRadarBonus);
	}

	public static string GetRandomEnemyUsedTeleguidedBonus()
	{
		return GetRandom(Texts.EnemyUsedTeleguidedBonus);
	}

	private static string GetRandom(string[] texts)
	{
		// The int overload of Random.Range excludes its upper bound, so the index stays in the
		// array; an empty array would throw.
		return texts[Random.Range(0, texts.Length)];
	}

	#endregion
}
