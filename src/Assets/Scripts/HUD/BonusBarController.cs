using Skahal.Logging;
using UnityEngine;
using Skahal;

/// <summary>
/// OnBonusCaught plays through this.audio, so an AudioSource must exist on the same object.
/// </summary>
[RequireComponent(typeof(AudioSource))]
[AddComponentMenu("iBattleships/HUD/BonusBarController")]
public class BonusBarController : MonoBehaviour
{
	#region Campos	

	/// <summary>
	/// O bonus atual
	/// </summary>
	private BonusBase m_currentBonus;

	/// <summary>
	/// O botao do bonus atual
	/// </summary>
	private UIButton m_currentBonusButton;

	/// <summary>
	/// Todos os botoes de bonus desta barra
	/// </summary>
	private UIButton[] m_bonusButtons;

	/// <summary>
	/// O holder da mensagem de info.
	/// </summary>
	private SpriteText m_infoMessage;

	/// <summary>
	/// O holder da mensagem de instrução.
	/// </summary>
	private SpriteText m_instructionMessage;
	
	/// <summary>
	/// O holder da mensagem de bonus pego.
	/// </summary>
	private SpriteText m_bonusCaughtMessage;

	/// <summary>
	/// O bonus para ser destruido.
	/// </summary>
	private MonoBehaviour m_bonusToDestroy;

	/// <summary>
	/// Ja utilizou um bonus neste turno?
	/// </summary>
	private bool m_hasUsedBonusInThisTurn = false;

	/// <summary>
	/// Ja pegou bonus neste turno?
	/// </summary>
	private bool m_alreadyBonusCaughtInThisTurn = false;

	/// <summary>
	/// Ja atirou neste turno?
	/// </summary>
	private bool m_alreadyFiredInThisTurn = false;

	/// <summary>
	/// A position original da mensagem de instruction
	/// </summary>
	private Vector3 m_instructionMessageOriginalPosition;

	/// <summary>
	/// O som de click do botao de bonus
	/// </summary>
	private AudioSource m_clickSound;
	#endregion

	#region Propriedades

	/// <summary>
	/// Se for sua barra, indica se e sua vez!
	/// </summary>
	private bool IsPlayerBonusBarTurn
	{
		get
		{
			// True when this bar belongs to the side whose turn it is: the player bar on the
			// player's turn, or the enemy bar on the enemy's turn.
			return (this.IsPlayerBonusBar && PlayerScript.Instance.IsMyTurn) || (!this.IsPlayerBonusBar && !PlayerScript.Instance.IsMyTurn);
		}
	}

	/// <summary>
	/// O bonus atualmente selecionado
	/// </summary>
	/// <value>
	/// The current bonus.
	/// </value>
	public IBonus CurrentBonus
	{
		get
		{
			return this.m_currentBonus;
		}
	}
	#endregion

	#region Instancias de outros

	/// <summary>
	/// Container da barra de bonus.
	/// </summary>
	public GameObject BonusBarContainer;

	/// <summary>
	/// Indica se é a barra de bonus do jogador
	/// </summary>
	public bool IsPlayerBonusBar;

	/// <summary>
	/// O som a ativar o bonus.
	/// </summary>
	public AudioClip BonusCaughtSound;

	/// <summary>
	/// A barra de bonus do jogador
	/// </summary>
	public static BonusBarController PlayerBonusBarController;

	/// <summary>
	/// A barra de bonus do inimigo
	/// </summary>
	public static BonusBarController EnemyBonusBarController;

	#endregion

	#region Configurações

	/// <summary>
	/// A duração da animacao de deslizamento da mensagem de instrução ao aparecer e sair
	/// </summary>
	public float InstructionMessageTranslationDuration = 1.5f;

	/// <summary>
	/// A duração da animacao de deslizamento da mensagem de info
	/// </summary>
	public float InfoMessageTransalationDuraton = 3;

	/// <summary>
	/// A duração da animacao de deslizamento da mensagem de bonus pego.
	/// </summary>
	public float BonusCaughtMessageTranslationDuration = 5;
	#endregion

	#region Metodos

	void Start () 
	{
		// When the player is not on the default board side, the bars swap roles. This must run
		// before the static references below are assigned.
		if (!MultiplayerHelper.IsPlayerInDefaultBoardSide())
		{
			this.IsPlayerBonusBar = !this.IsPlayerBonusBar;
		}

		if (this.IsPlayerBonusBar)
		{
			PlayerBonusBarController = this;
		}
		else
		{
			EnemyBonusBarController = this;
		}

		// Each name matches a private handler below. Keep the two in step when renaming a handler.
		Messenger.Register(this.gameObject,
		                   "OnTurnChanged",
		                   "OnEnemyBoardShowing",
		                   "OnPlayerBoardShowing",
		                   "OnBonusCaught",
		                   "OnMissileFired",
		                   "OnMissileHitSomething",
		                   "OnSquareHit");

		// The first call also caches every button under BonusBarContainer.
		this.HideAllBonusButtons();

		this.m_infoMessage = this.BonusBarContainer.transform.Find("InfoMessage").GetComponent<SpriteText>();
		this.m_instructionMessage = this.BonusBarContainer.transform.Find("InstructionMessage").GetComponent<SpriteText>();
		this.m_bonusCaughtMessage = this.BonusBarContainer.transform.Find("BonusCaughtMessage").GetComponent<SpriteText>();

		this.m_instructionMessageOriginalPosition = this.m_instructionMessage.transform.position;
		// x is zeroed so that ShowInstructionMessage slides the message back to x = 0 and keeps
		// only its y and z.
		this.m_instructionMessageOriginalPosition.x = 0;
	}

	/// <summary>
	/// Executa o bonus atual.
	/// </summary>
	public void ExecuteCurrentBonus()
	{
		// Performs no checks, so m_currentBonus and m_currentBonusButton must both be set.
		// ExecuteCurrentBonusForPlayer applies the turn and usage guards before calling this.
		BoardScript.CurrentTargetBoardScript.UnmarkSquare();

		this.AnimateToHideBonusIcon();

		var buttonPos = this.m_currentBonusButton.transform.position;
		// Slides the button down to y = -20 over 1.5 seconds.
		AnimatePosition.Do(this.m_currentBonusButton.gameObject, EZAnimation.ANIM_MODE.To, new  Vector3(buttonPos.x, -20, buttonPos.z), EZAnimation.sinusInOut, 1.5f, 0.0f, 
		                   null,
		                   null);

		this.m_currentBonus.Execute();
		this.m_hasUsedBonusInThisTurn = true;
		// The component is destroyed later, at the next turn change or the next catch, instead of
		// now. m_currentBonus stays set so that OnBonusExecuted listeners can still read
		// CurrentBonus.
		this.m_bonusToDestroy = this.m_currentBonus;
		

		// Sent after Execute. BottomMessageBarController reads
		// EnemyBonusBarController.CurrentBonus here to pick its message.
		Messenger.Send("OnBonusExecuted", this.m_currentBonus);
	}

	/// <summary>
	/// Executa o bonus atual for jogador.
	/// </summary>
	public void ExecuteCurrentBonusForPlayer()
	{
		if (this.m_currentBonus != null && !m_hasUsedBonusInThisTurn && this.IsPlayerBonusBarTurn && PlayerScript.Instance.CanFire)
		{	
			if (this.m_clickSound != null)
			{
				this.m_clickSound.PlayOneShot(this.m_clickSound.clip);
			}
			this.ExecuteCurrentBonus();
		}
	}

	/// <summary>
	/// Destroir bonus.
	/// </summary>
	private void DestroyBonus()
	{
		if (this.m_bonusToDestroy != null)
		{
			// Moves the button off to x = -100 before the component goes.
			TransformHelper.SetPositionX(this.m_currentBonusButton.transform, -100);

			Destroy(this.m_bonusToDestroy);
			this.m_bonusToDestroy = null;
		}
	}

	/// <summary>
	/// Define o bonus atual.
	/// </summary>
	private void SetBonus(string bonusType)
	{
		// bonusType must name a BonusBase subclass. The bar must also have a child whose name
		// exactly matches that class name.
		this.m_currentBonus = this.gameObject.AddComponent(bonusType) as BonusBase;
		this.m_currentBonus.BonusBar = this;

		string bonusName = this.m_currentBonus.GetType().Name;
		SHLog.Debug("Getting bonus button for bonus " + bonusName);
		this.m_currentBonusButton = this.BonusBarContainer.transform.FindChild(bonusName).GetComponent<UIButton>();

		// The click sound is taken from the button and cleared there. ExecuteCurrentBonusForPlayer
		// then plays it only when the bonus actually runs. If the new button has no sound, the
		// sound from the previous button is kept.
		if (this.m_currentBonusButton.soundOnClick != null)
		{
			this.m_clickSound = this.m_currentBonusButton.soundOnClick;
			this.m_currentBonusButton.soundOnClick = null;
		}
	}
	
	/// <summary>
	/// Esconde todos botoes de bonus.
	/// </summary>
	private void HideAllBonusButtons()
	{
		// Filled only once, so buttons added later are never disabled by this method. The
		// parameterless GetComponentsInChildren also skips inactive children.
		if (this.m_bonusButtons == null)
		{
			this.m_bonusButtons = this.BonusBarContainer.GetComponentsInChildren<UIButton>();
		}

		foreach(var bonusButton in this.m_bonusButtons)
		{
			bonusButton.SetControlState(UIButton.CONTROL_STATE.DISABLED, false);
		}
	}

	#endregion

	#region Executores de eventos

	/// <summary>
	/// Ao mudar o turno.
	/// </summary>
	private void OnTurnChanged()
	{
		// The bonus executed in the previous turn is destroyed before the per-turn flags are
		// reset.
		this.DestroyBonus();
		this.m_alreadyBonusCaughtInThisTurn = false;
		this.m_hasUsedBonusInThisTurn = false;
		this.m_alreadyFiredInThisTurn = false;
		this.AnimateBonusHighlight();
	}

	/// <summary>
	/// Quado o tabuleiro do inimigo estiver visivel.
	/// </summary>
	private void OnEnemyBoardShowing()
	{
		// The player bar only, on the player's turn, and only before any shot.
		if (this.IsPlayerBonusBarTurn && PlayerScript.Instance.IsMyTurn && !this.m_alreadyFiredInThisTurn)
		{
			this.AnimateBonusHighlight();
		}
	}

	/// <summary>
	/// Quando o tabuleiro do jogador estiver a mostra
	/// </summary>
	private void OnPlayerBoardShowing()
	{
		this.AnimateToHideBonusIcon();
	}

	/// <summary>
	/// Ao pegar bonus.
	/// </summary>
	private void OnBonusCaught(string bonusType)
	{
		if (!this.m_alreadyBonusCaughtInThisTurn && this.IsPlayerBonusBarTurn)
		{
			this.audio.PlayOneShot(this.BonusCaughtSound, 0.7f);
			// Only one bonus is held at a time, so a new catch destroys the current one whether or
			// not it was used.
			this.m_bonusToDestroy = this.m_currentBonus;
			this.DestroyBonus();
			this.m_hasUsedBonusInThisTurn = false;
			this.m_alreadyBonusCaughtInThisTurn = true;
			this.SetBonus(bonusType);
			this.AnimateBonusToBar();
		}
	}

	/// <summary>
	/// Ao atirar o missil
	/// </summary>
	private void OnMissileFired()
	{
		this.HideInstructionMessage();
		this.m_alreadyFiredInThisTurn = true;

		if (this.IsPlayerBonusBarTurn && PlayerScript.Instance.IsMyTurn)
		{
			this.AnimateToHideBonusIcon();

		}
	}

	/// <summary>
	/// Ao acertar algo com o missil
	/// </summary>
	private void OnMissileHitSomething()
	{
		// Drops the reference so a used bonus is not highlighted again. The component itself stays
		// in m_bonusToDestroy until the turn changes.
		if (this.m_hasUsedBonusInThisTurn && this.IsPlayerBonusBarTurn)
		{
			this.m_currentBonus = null;
		}
	}
	#endregion

	#region Animações

	/// <summary>
	/// Destaca o icone do bonus
	/// </summary>
	private void AnimateBonusHighlight()
	{
		if (this.m_currentBonus != null)
		{
			if (this.IsPlayerBonusBarTurn && PlayerScript.Instance.IsMyTurn)
			{
				this.m_currentBonusButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE, false);
			}
			else
			{
				this.AnimateToHideBonusIcon();
			}
		}
	}

	/// <summary>
	/// Anima o fade out do icone do bonus
	/// </summary>
	private void AnimateToHideBonusIcon()
	{
		if (this.m_currentBonusButton != null)
		{
			this.m_currentBonusButton.SetControlState(UIButton.CONTROL_STATE.DISABLED, false);
		}
	}

	/// <summary>
	/// Anima o aparecimento do botao do bonus.
	/// </summary>
	private void AnimateBonusToBar()
	{
		this.HideAllBonusButtons();
		this.m_currentBonusButton.SetControlState(UIButton.CONTROL_STATE.NORMAL, false);
		this.m_bonusCaughtMessage.Text = this.m_currentBonus.Name + "!";

		// The player bar slides from x = 30 to -36. The enemy bar slides from -30 to 36.
		int direction = (this.IsPlayerBonusBar ? 1 : -1);
		float originalX = 30 * direction;

		AnimatePosition.Do(this.m_bonusCaughtMessage.gameObject, EZAnimation.ANIM_MODE.FromTo, new  Vector3(originalX, 0, 0), new  Vector3(originalX * -1.2f, 0, 0), EZAnimation.sinusInOut, this.BonusCaughtMessageTranslationDuration, 0.0f, null, null);
	}

	/// <summary>
	/// Mostra uma mensagem de info
	/// </summary>
	/// <param name="msg">A mensagem de info</param>
	public void ShowInfoMessage(string msg)
	{
		this.m_infoMessage.Text = msg;
		AnimatePosition.Do(this.m_infoMessage.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.zero, new Vector3(0, -10, 0), EZAnimation.sinusInOut, this.InfoMessageTransalationDuraton, 0.0f, null, null);
	}

	/// <summary>
	/// Mostra uma mensagem de instrução
	/// </summary>
	/// <param name="msg">A mensagem de instrução</param>
	public void ShowInstructionMessage(string msg)
	{
		this.m_instructionMessage.Text = msg;	
		AnimatePosition.Do(this.m_instructionMessage.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0, -10, 0), this.m_instructionMessageOriginalPosition, EZAnimation.sinusInOut, this.InstructionMessageTranslationDuration, 0.0f, null, null);
	}

	/// <summary>
	/// Esconde a mensagem de instrução
	/// </summary>
	private void HideInstructionMessage()
	{
		AnimatePosition.Do(this.m_instructionMessage.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0, -10, 0), EZAnimation.sinusInOut, this.InstructionMessageTranslationDuration, 0.0f, null, null);
	}
	#endregion
}
