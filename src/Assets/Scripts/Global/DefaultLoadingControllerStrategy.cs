/*
 * Switches scenes for the main menu and the two game modes. Both game-mode loaders write the mode
 * into LevelLoaderScript, reset the progress bar, dismiss the current menu panel and bring in the
 * loading panel. They then start LoadAsync through SH, which waits briefly, loads BoardScene
 * asynchronously and copies its progress into the bar until it finishes.
 */
using UnityEngine;
using System.Collections;

namespace iBattleships.Global
{
	public class DefaultLoadingControllerStrategy : MonoBehaviour, ILoadingControllerStrategy
	{
		public void Initialize()
		{
			//Empty.
		}
		
		public void Destroy()
		{
			//Empty.
		}
		
		public void LoadMainMenu()
		{
			// Runs MessagesSwitchScript.ExitCombat before the menu scene replaces the current one.
			MessagesSwitchScript.ExitCombat();
			Application.LoadLevel ("MainMenuScene");
		}

		public void LoadSingleplayer(SinglePlayerAILevel level)
		{
			LevelLoaderScript.Instance.GameMode = GameMode.SinglePlayer;
			// The AI level is stored next to the mode, so the board scene can read both from
			// LevelLoaderScript.
			LevelLoaderScript.Instance.SinglePlayerAILevel = level;
			
			LoadingController loadingController = LoadingController.Instance;
			
			//Em ambiente de testes, não irá ter o controle de loading na tela.
			if (loadingController.ProgressBar == null)
			{
				Application.LoadLevel("BoardScene");
			}
			else
			{
				// The bar is reset before the panel appears, so a value left over from an earlier
				// load is not shown.
				loadingController.ProgressBar.Value = 0;			
				MenuSystemController.Instance.DismissCurrentPanel();
				
				loadingController.LoadingPanel.BringIn();
				loadingController.MoveForward();
				
				SH.StartCoroutine(this.LoadAsync());
			}
		}
		
		public void LoadMultiplayer()
		{
			LevelLoaderScript.Instance.GameMode = GameMode.Multiplayer;
			LoadingController loadingController = LoadingController.Instance;
			
			loadingController.ProgressBar.Value = 0;
			
			MenuSystemController.Instance.DismissCurrentPanel();
			
			loadingController.LoadingPanel.BringIn();
			loadingController.MoveForward();
			
			SH.StartCoroutine(this.LoadAsync());
		}
		
		private IEnumerator LoadAsync()
		{
			// Waits 0.6 s after the loading panel is brought in before the load begins.
			yield return new WaitForSeconds(0.6f);
			
			AsyncOperation async = Application.LoadLevelAsync("BoardScene");
			
			// The bar is polled every 0.1 s. The loop exits once isDone is true, so the last value
			// written is from the check before completion.
			while ( ! async.isDone) {
				LoadingController.Instance.ProgressBar.Value = async.progress;
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
}
