using Skahal.Logging;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Skahal;

/// <summary>
/// Queues bottom-bar messages and shows them one at a time.
/// </summary>
[AddComponentMenu("iBattleships/HUD/BottomMessageBarController")]
public class BottomMessageBarController : MonoBehaviour
{
	#region Campos

	/// <summary>
	/// As mensage a serem mostradas
	/// </summary>
	private Queue<string> m_messagesQueue = new Queue<string>();

	/// <summary>
	/// Contador de mais vezes que o inimigo reposicionou a armada
	/// </summary>
	private int m_enemyRedeployCount = 0;

	/// <summary>
	/// Está apto a dequeuar a mensagem em espera?
	/// </summary>
	private bool m_canDequeueMessage = true;

	/// <summary>
	/// A posição original do message holder
	/// </summary>
	private Vector3 m_messageHolderOriginalPosition;
	#endregion

	#region Configurações

	/// <summary>
	/// A duração da transição da mensagem aparecendo
	/// </summary>
	public float MessageShowTransitionDuration = 1;

	/// <summary>
	/// A duração da mensagem na tela
	/// </summary>
	public float MessageShowDuration = 2;
	
	/// <summary>
	/// A duração da transição da mensagem sumindo
	/// </summary>
	public float MessageHideTransitionDuration = 1;
	#endregion

	#region Instancias externas

	/// <summary>
	/// O holder da mensagem.
	/// </summary>
	public SpriteText MessageHolder;
	#endregion

	#region Metodos

	void Start ()
	{
		// Registra no manager de achievements. 
		SGN.AchievementManager.AchievementUpdated += (sender, e) =>
			{
				// Only completed achievements are announced.
				if (e.Achievement.Percent == 100)
				{
					this.ShowMessage(string.Format(Globalization.Texts.AchievementUnlocked, e.Achievement.Name));
				}
			};

		Messenger.Register(this.gameObject, 
			"OnCombatStart",
			"OnShipHit",
			"OnShipSank",
			"OnForceFieldHit",
			"OnEnemyBoardArmadaRedeployed",
			"OnEnemyBoardManualDeploymentStarted",
			"OnBonusExecuted");
		
		this.m_messageHolderOriginalPosition = this.MessageHolder.transform.position;
		this.m_messageHolderOriginalPosition.x = 0;
	}
	
	void LateUpdate ()
	{
		// A message starts only while the player is ready and no earlier message is still
		// animating. With the default durations, each message takes about 4 seconds: 1 to show, 2
		// on screen, 1 to hide.
		if (PlayerScript.Instance.IsReady && this.m_canDequeueMessage && this.m_messagesQueue.Count > 0)
		{
			this.m_canDequeueMessage = false;
			this.MessageHolder.Text = this.m_messagesQueue.Dequeue();
			AnimatePosition.Do(this.MessageHolder.gameObject, EZAnimation.ANIM_MODE.FromTo, new  Vector3(0, -10, 0), this.m_messageHolderOriginalPosition, EZAnimation.sinusInOut, this.MessageShowTransitionDuration, 0, null, delegate(EZAnimation a)
			{
				AnimatePosition.Do(this.MessageHolder.gameObject, 
					EZAnimation.ANIM_MODE.FromTo, 
					this.m_messageHolderOriginalPosition, 
					new Vector3(0, -10, 0), 
					EZAnimation.sinusInOut, 
					this.MessageHideTransitionDuration, 
					this.MessageShowDuration, 
					null,
					delegate(EZAnimation b)
					{
	                   	// Set only after the hide animation finishes, which lets LateUpdate show
	                   	// the next message.
	                   	this.m_canDequeueMessage = true;

						if (this.m_messagesQueue.Count > 0)
						{
							this.ShowMessage(null);
						}
					});
			});
		}
	}

	#endregion

	#region Executores de eventos

	/// <summary>
	/// Quando um combate comecar
	/// </summary>
	private void OnCombatStart()
	{
		// Apagar as mensagens ao começar novo combate
		this.m_messagesQueue.Clear();
	}

	/// <summary>
	/// Quando um navio e acertado.
	/// </summary>
	/// <param name="ship">O navio acertado</param>
	private void OnShipHit(GameObject ship)
	{
		this.ShowMessage(PlayerScript.Instance.IsMyTurn ? Globalization.GetRandomYouHitSomething() : string.Format(Globalization.Texts.EnemyHitShip, ShipScript.GetModelName(ship)));
	}

	/// <summary>
	/// Quando um navio afundar.
	/// </summary>
	/// <param name="ship">O navio que foi afundado</param>
	private void OnShipSank(GameObject ship)
	{
		string shipName = ShipScript.GetModelName(ship);
		// Both format choices take the ship name as {0}.
		string text = string.Format(PlayerScript.Instance.IsMyTurn ? Globalization.GetRandomYouSankShip(ship) : Globalization.Texts.EnemySankShip, shipName);
		// Drops pending messages so the sink message is shown next. A message already on screen is
		// not interrupted.
		this.m_messagesQueue.Clear();
		this.ShowMessage(text);
	}

	/// <summary>
	/// Quando um forcefield for acertado
	/// </summary>
	private void OnForceFieldHit()
	{
		this.ShowMessage(PlayerScript.Instance.IsMyTurn ? Globalization.Texts.YouHitForceField : Globalization.Texts.EnemyHitForceField);
	}

	/// <summary>
	/// Quando o inimigo redepolha a armada
	/// </summary>
	private void OnEnemyBoardArmadaRedeployed()
	{
		this.m_enemyRedeployCount++;
		// Counts 1 to 4 use fixed texts. From 5 onwards, the count is put into the text.
		switch (this.m_enemyRedeployCount)
		{
		case 1:
			ShowMessage(Globalization.Texts.EnemyHasRedeployedHisShips);
			break;

		case 2:
			ShowMessage(Globalization.Texts.EnemyHasRedeployedHisShipsAgain);
			break;

		case 3:
			ShowMessage(Globalization.Texts.EnemyHasRedeployedHisShipsAgainAgain);
			break;

		case 4:
			ShowMessage(Globalization.Texts.EnemyHasRedeployedHisShipsUndecided);
			break;
		
		default:
			ShowMessage(string.Format(Globalization.Texts.EnemyHasRedeployedHisShipsTimes, this.m_enemyRedeployCount));
			break;
		}
	}

	/// <summary>
	/// Quando o inimigo esta realocando manualmente os navios
	/// </summary>
	private void OnEnemyBoardManualDeploymentStarted()
	{
		this.ShowMessage(Globalization.Texts.EnemyIsManualDeployingHisShips);
	}

	/// <summary>
	/// Quando a bonus á executado
	/// </summary>
	private void OnBonusExecuted()
	{
		// Only enemy bonuses are announced. Bonus types without a branch below produce no message.
		if (!PlayerScript.Instance.IsMyTurn)
		{
			var bonus = BonusBarController.EnemyBonusBarController.CurrentBonus;

			if (bonus is DoubleDamageBonus)
			{
				this.ShowMessage(Globalization.GetRandomEnemyUsedDoubleDamageBonus());
			}
			else if (bonus is ForceFieldBonus)
			{
				this.ShowMessage(Globalization.GetRandomEnemyUsedForceFieldBonus());
			}
			else if (bonus is GhostShipBonus)
			{
				this.ShowMessage(Globalization.GetRandomEnemyUsedGhostShipBonus());
			}
			else if (bonus is MultiFireBonus)
			{
				this.ShowMessage(Globalization.GetRandomEnemyUsedMultifireBonus());
			}
			else if (bonus is RadarBonus)
			{
				this.ShowMessage(Globalization.GetRandomEnemyUsedRadarBonus());
			}
			else if (bonus is TeleguidedBonus)
			{
				this.ShowMessage(Globalization.GetRandomEnemyUsedTeleguidedBonus());
			}
		}
	}
	#endregion

	#region Legados

	/// <summary>
	/// Mostra a mensagem informada.
	/// </summary>
	private void ShowMessage(string message)
	{
	    // Null messages are ignored.
	    if (message != null)
	    {
	        this.m_messagesQueue.Enqueue(message);
	    }
	}

	#endregion
}
