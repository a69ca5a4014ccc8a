/*
 * Builds and shows the end-of-game panel when the game over event arrives. Win or loss is decided
 * from the player's own board: zero remaining hits on real ships means a loss. The texts are
 * filled first, because they set the win flag that the button setup reads. In single-player mode,
 * the try button reloads either the same or the next AI level. In other modes that button is
 * hidden, and only the return to the main menu is offered.
 */
using Skahal.MemoryManagement;
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/GameOverMenuController")]
public class GameOverMenuController : SHMenuControllerBase
{
	#region Fields
    /// <summary>
    /// True when the player's board still had hits left at game over.
    /// </summary>
    private bool m_playerHasWon;
    /// <summary>
    /// Level that PlayAgain loads. It is assigned only in single-player mode.
    /// </summary>
    private SinglePlayerAILevel m_nextSingleplayerLevel;
	#endregion
	
	#region Public attributes
	public UIPanel Panel;
	public SpriteText Title;
	public SpriteText SubTitle;
	public SpriteText RatingMessage;
    public UIButton TryButton;
    public UIButton BackToMainMenuButton;
    /// <summary>
    /// Assigned in the constructor, so it refers to the most recently constructed instance.
    /// </summary>
    public static GameOverMenuController Instance;
	#endregion

    #region Initialization
    public GameOverMenuController()
    {
        // Set the default instance
        Instance = this;
    }

    protected override void Initialize()
    {
        Messenger.Register(gameObject,
            "OnGameOver");
    }
    #endregion

    #region Event handlers
    private void OnGameOver()
    {
        // The panel is filled before BringIn, so it appears with its final texts.
        PreparePanel();
        Panel.BringIn();
    }
	#endregion

    #region Public methods
    public void PlayAgain()
    {
        // Cleaning unused memory
        SHMemoryCleaner.Clear();

        // The level passed here was chosen earlier by PrepareButtons.
        LoadingController.Instance.LoadSingleplayer(
            m_nextSingleplayerLevel
        );
    }

    public void BackToMainMenu()
    {
        MessagesSwitchScript.ExitCombat();
    }
    #endregion

    #region Private methods
    private void PreparePanel()
    {
        // Order matters: PrepareTexts sets m_playerHasWon, which PrepareButtons reads.
        PrepareTexts();
        PrepareButtons();
    }

    private void PrepareTexts()
    {
        ITextGlobalization globalization = Globalization.Texts;

        // Get remaining battleship hits
        if (BoardScript.PlayerBoardScript.GetRemainingHitsOfRealShips() == 0)
        {
            // Has lost...
            m_playerHasWon = false;
            // Zero remaining hits means every real ship of the player was sunk, so this branch is
            // the loss. No rating is shown in that case.
            SubTitle.Text = string.Format(globalization.YouLoseInTurns,
                CombatInfoScript.Instance.CurrentTurn);
            RatingMessage.Hide(true);
        }
        else
        {
            // Has won!
            m_playerHasWon = true;
            SubTitle.Text = string.Format(globalization.YouWonInTurns,
                CombatInfoScript.Instance.CurrentTurn);
            // On a win, the subtitle shows the turn count and the rating line shows
            // PlayerInfo.Rating.
            RatingMessage.Text = string.Format(globalization.NewRating,
                PlayerInfo.Rating);
        }
    }

    private void PrepareButtons()
    {
        if (LevelLoaderScript.Instance.GameMode == GameMode.SinglePlayer)
        {
            var globalization = Globalization.Texts;
            // The button calls PlayAgain on this component, looked up by method name.
            TryButton.scriptWithMethodToInvoke = this;
            TryButton.methodToInvoke = "PlayAgain";

            // Prepare try button
            if (m_playerHasWon)
            {
                // A win moves up one level; for example, beating Medium sets Hard. Extreme has no
                // higher level, so it stays at Extreme and the label reads play again instead of
                // next level.
                switch (LevelLoaderScript.Instance.SinglePlayerAILevel)
                {
                    case SinglePlayerAILevel.Easy :
                        TryButton.Text = globalization.TryNextLevel;
                        m_nextSingleplayerLevel = SinglePlayerAILevel.Medium;
                        break;

                    case SinglePlayerAILevel.Medium :
                        TryButton.Text = globalization.TryNextLevel;
                        m_nextSingleplayerLevel = SinglePlayerAILevel.Hard;
                        break;

                    case SinglePlayerAILevel.Hard :
                        TryButton.Text = globalization.TryNextLevel;
                        m_nextSingleplayerLevel = SinglePlayerAILevel.Extreme;
                        break;

                    case SinglePlayerAILevel.Extreme :
                        TryButton.Text = globalization.PlayAgain;
                        m_nextSingleplayerLevel = SinglePlayerAILevel.Extreme;
                        break;
                }
            }
            else
            {
                // A loss retries the level that was just played.
                TryButton.Text = globalization.Retry;
                m_nextSingleplayerLevel = LevelLoaderScript.Instance.SinglePlayerAILevel;
            }
        }
        else
        {
            // Outside single-player mode the try button is hidden.
            TryButton.Hide(true);
        }

        BackToMainMenuButton.scriptWithMethodToInvoke = this;
        BackToMainMenuButton.methodToInvoke = "BackToMainMenu";
    }

    /// <summary>
    /// Only the fixed labels are set here; the result-dependent texts come from PrepareTexts.
    /// </summary>
    protected override void Globalize()
    {
        ITextGlobalization globalization = Globalization.Texts;
        Title.Text = globalization.GameOver;
        BackToMainMenuButton.Text = globalization.BackToMainMenu;
    }
    #endregion
} 
