/*
 * Passes the factory type chosen in the inspector to GameVersionProvider in Awake, which runs
 * before any Start method of the loaded scene.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Versioning/GameVersionFactoryController")]
public class GameVersionFactoryController : MonoBehaviour
{
	public iBattleships.Versioning.GameVersionFactoryType GameVersionFactory;

	private void Awake()
	{
        iBattleships.Versioning.GameVersionProvider.Initialize(GameVersionFactory);
	}
}
