/*
 * Drives the pause panel. It listens for OnPaused, and while a combat is occurring it refreshes
 * the turn and time text. If the local player paused, it shows Resume and Options. If the enemy
 * paused, it hides them and shows the enemy-paused message. Resume, Options and Quit forward to
 * TimeManager, UIPanelManager and LoadingController.
 */
using UnityEngine;
using Skahal;
using Skahal.Localization;

[AddComponentMenu("iBattleships/Menu/PauseMenuController")]
public class PauseMenuController : SHMenuControllerBase 
{
    public UIPanel PausePanel;
    public OptionsMenuController OptionsMenuController;  

	public SpriteText InfoLabel;
	public SpriteText SubInfoLabel;

	public UIButton ResumeButton;
	public UIBtnChangePanel OptionsButton;
	public UIButton QuitButton;

	protected override void Initialize ()
	{
		Messenger.Register (gameObject, "OnPaused");
	}

	protected override void Globalize ()
	{
		ITextGlobalization i18n		= Globalization.Texts;

		// The current turn and the time since combat start, formatted with the "mm:ss" pattern,
		// fill the TurnAndTime text.
		InfoLabel.Text				= string.Format (
			Globalization.Texts.TurnAndTime, CombatInfoScript.Instance.CurrentTurn,
				TimeHelper.GetFormatForSeconds (CombatInfoScript.Instance.TimeSinceCombatStart, "mm:ss")
		);

		ResumeButton.Text			= i18n.Resume;
		OptionsButton.Text			= i18n.Options;
		QuitButton.Text				= i18n.BackToMainMenu;
	}

	public void Resume ()
	{
		TimeManager.Resume (true);
	}

	public void Options ()
	{
		UIPanelManager.instance.BringIn ("OptionsPanel");
	}

	public void Quit ()
	{
		LoadingController.Instance.LoadMainMenu ();
	}

	private void OnPaused (bool playerHasPaused)
	{
		// Outside combat the panel's texts and buttons are left untouched.
		if (CombatInfoScript.Instance.Occurring) {
			Globalize ();

			if (playerHasPaused) {
				// Hide(false) makes the control visible.
				ResumeButton.Hide (false);
				OptionsButton.Hide (false);
				SubInfoLabel.Hide (true);
			} else {
				ResumeButton.Hide (true);
				OptionsButton.Hide (true);
				SubInfoLabel.Text	= Globalization.Texts.EnemyHasPaused;
				SubInfoLabel.Hide (false);
			}
		}
	}
}
