/*
 * Keeps the opponent's name and rating in static properties that any code can read. The name and
 * rating arrive through message handlers, and NPCScript sends the name. When BoardScene loads in
 * single-player mode, the rating is taken from the AI level instead.
 */
using UnityEngine;
using Skahal.Logging;

public class EnemyInfo : MonoBehaviour
{
		public static string ID {get; private set;}
		public static string Name{get; private set;}
		public static int Rating {get; private set;}
		
		private void OnEnemyNameDefined (string name)
		{
				Name = name;
		}
		
		private void OnEnemyRatingDefined (int enemyRating)
		{
				SHLog.Debug ("EnemyInfo.OnEnemyRatingDefined: " + enemyRating);
				Rating = enemyRating;
		}
		
		private void OnLevelWasLoaded (int level)
		{			
				if (LevelLoaderScript.Instance.GameMode == GameMode.SinglePlayer && Application.loadedLevelName.Equals ("BoardScene")) {
						Rating = GetSinglePlayerEnemyRating (LevelLoaderScript.Instance.SinglePlayerAILevel);		
				}
		}
		
		private static int GetSinglePlayerEnemyRating (SinglePlayerAILevel level)
		{
				// Easy gives 10, Medium 20 and Hard 30; any other level, such as Extreme, gives
				// 100.
				switch (level) {
						case SinglePlayerAILevel.Easy:
								return 10;
						case SinglePlayerAILevel.Medium:
								return 20;
						case SinglePlayerAILevel.Hard:
								return 30;
						default:
								return 100;
				}
		}
}
