/*
 * Menu controller that passes each loading request to a strategy object that can be swapped. Awake
 * publishes the static instance and installs the default strategy. Globalize sets the progress bar
 * text to the localized loading label.
 */
using UnityEngine;
using Skahal.Common;
using iBattleships.Versioning;
using iBattleships.Global;

[AddComponentMenu("iBattleships/Global/LoadingController")]
public class LoadingController : MenuControllerBase {
	private ILoadingControllerStrategy m_strategy;
	
	public UIPanel LoadingPanel;
	public UIProgressBar ProgressBar;
	public static LoadingController Instance;
	
	public void SetStrategy(ILoadingControllerStrategy strategy)
	{
		// This is null on the first call from Awake. On later calls the old strategy is destroyed
		// before the new one is initialized, so only one strategy is ever active.
		if (m_strategy != null)
		{
			m_strategy.Destroy();
		}
		
		m_strategy = strategy;
		m_strategy.Initialize ();
	}
	
	private void Awake()
	{
		Instance = this;
		this.SetStrategy(new DefaultLoadingControllerStrategy());
	}

	protected override void Globalize () {
		ProgressBar.Text = Globalization.Texts.Loading;
	}
	
	public void LoadMainMenu()
	{
		m_strategy.LoadMainMenu();
	}
	
	public void LoadSingleplayer(SinglePlayerAILevel level)
	{
		m_strategy.LoadSingleplayer(level);
	}
	
	public void LoadMultiplayer()
	{
		m_strategy.LoadMultiplayer();	
	}
}
