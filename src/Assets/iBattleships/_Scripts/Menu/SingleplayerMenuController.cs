/*
 * Runs the difficulty menu. Show announces OnSingleplayerMenuLoaded, switches
 * MessagesReceiverScript to the single-player communication factory and unlocks each level only
 * after a victory at the level below. The Load methods start the game through LoadingController at
 * the chosen AI level.
 */
using UnityEngine;
using Skahal.Localization;

[AddComponentMenu("iBattleships/Menu/SingleplayerMenuController")]
public class SingleplayerMenuController : MenuControllerBase 
{
	public UIButton EasyButton;
	public UIButton MediumButton;
	public UIButton HardButton;
	public UIButton ExtremeButton;

	protected override void Globalize ()
	{
		ITextGlobalization i18n	= Globalization.Texts;

		EasyButton.Text 	= i18n.EasyMode;
		MediumButton.Text 	= i18n.MediumMode;
		HardButton.Text 	= i18n.HardMode;
		ExtremeButton.Text 	= i18n.ExtremeMode;
	}

	protected override void Show ()
	{
		base.Show ();
		Messenger.Send ("OnSingleplayerMenuLoaded");

		// The stats cache is cleared before the victory counts below are read.
		StatsManagerScript.ClearCache ();
		MessagesReceiverScript.ChangeCommunicationFactory (new SingleplayerCommunicationFactory ());

		// With zero Easy victories, Medium stays disabled. Easy is never disabled here.
		MediumButton.controlIsEnabled	= (StatsManagerScript.EasyModeVictoriesCount > 0);
		HardButton.controlIsEnabled		= (StatsManagerScript.MediumModeVictoriesCount > 0);
		ExtremeButton.controlIsEnabled	= (StatsManagerScript.HardModeVictoriesCount > 0);
	}
	
	public void LoadEasy ()
	{		
		LoadingController.Instance.LoadSingleplayer (SinglePlayerAILevel.Easy);
	}

	public void LoadMedium ()
	{
		LoadingController.Instance.LoadSingleplayer (SinglePlayerAILevel.Medium);
	}

	public void LoadHard ()
	{
		LoadingController.Instance.LoadSingleplayer (SinglePlayerAILevel.Hard);
	}

	public void LoadExtreme ()
	{
		LoadingController.Instance.LoadSingleplayer (SinglePlayerAILevel.Extreme);
	}
}
