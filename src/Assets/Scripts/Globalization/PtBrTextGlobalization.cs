/// <summary>
/// Supplies the Brazilian Portuguese text for the game through ITextGlobalization, as read-only
/// properties that either return one fixed string or build a new array of alternative phrasings on
/// every read. Many strings are composite format templates whose {0}, {1}… placeholders the caller
/// fills with string.Format, so placeholder count and order must stay in step with the calling
/// code. The bottom message bar, for example, formats the sink, hit and redeploy templates with
/// ship names and counts before queuing them for display.
/// </summary>
public class PtBrTextGlobalization : ITextGlobalization
{
	#region Messages

	/// <summary>
	/// The getter allocates a fresh eight-element array on each read, so a caller that changes the
	/// returned array does not affect later reads. Adding or removing entries only changes the pool
	/// of phrasings offered.
	/// </summary>
	public string[] YouHitSomething
	{
		get { return new string[] {
					"Você acertou algo ... BOM TIRO!"
				   ,"BELO TIRO! Você acertou algo!"
				   ,"Você acertou algo... BOM TRABALHO!"
				   ,"Você acertou algo... MUITO BEM!"
				   ,"Você acertou algo... WOOHOO!"
				   ,"KABOOM!"
				   ,"BAZINGA!"
				   ,"BELO TIRO... seu inimigo está furioso!"
				   };
		}
	}

	/// <summary>
	/// Both variants carry a {0} placeholder; the bottom message bar formats the chosen entry with
	/// the sunk ship's model name, e.g. "Submarino" gives "Hasta la vista, Submarino!". A variant
	/// without {0} would simply drop the name.
	/// </summary>
	public string[] YouSankShip
	{
		get { return new string[] {
					"EXCELENTE! Você afundou um {0}!"
				   ,"Hasta la vista, {0}!"
				   };
		}
	}

	/// <summary>
	/// Unlike YouSankShip these variants have no placeholder, so formatting them with a ship name
	/// leaves them unchanged.
	/// </summary>
	public string[] YouSankSubmarine
	{
		get { return new string[] {
					"They all die in a yellow sub...!"
				   ,"Adeus... Capitão Nemo!"
				   };
		}
	}

	/// <summary>
	/// Kept as a one-element array so it has the same shape as the other message sets and more
	/// phrasings can be appended without changing callers.
	/// </summary>
	public string[] YouSankDestroyer
	{
		get { return new string[] {
					"Você destruiu um DESTROYER !?"
				   };
		}
	}

	/// <summary>
	/// Two placeholder-free variants; each read returns a new copy.
	/// </summary>
	public string[] YouSankBattleship
	{
		get { return new string[] {
					"Quanto maiores eles são...!"
				   ,"Um pequeno furo pode afundar um grande navio."
				   };
		}
	}

	/// <summary>
	/// The enemy-bonus message sets below are what the bottom message bar shows when the enemy
	/// executes the matching bonus type; each is a one- or two-element array.
	/// </summary>
	public string[] EnemyUsedDoubleDamageBonus
	{
		get { return new string[] {
					"Míssil de duplo impacto a caminho... atenção!"
				   };
		}
	}

	public string[] EnemyUsedForceFieldBonus
	{
		get { return new string[] {
					"O inimigo se protegeu com um campo de força"
				   };
		}
	}

	public string[] EnemyUsedGhostShipBonus
	{
		get { return new string[] {
					"Inimigo chamou o reforço de um navio fantasma!"
				   };
		}
	}

	public string[] EnemyUsedMultifireBonus
	{
		get { return new string[] {
					"Dois mísseis estão a caminho..."
				   };
		}
	}

	public string[] EnemyUsedTeleguidedBonus
	{
		get { return new string[] {
					"Míssil teleguiado a caminho... não há como escapar!"
				   };
		}
	}

	/// <summary>
	/// The only enemy-bonus set with two variants.
	/// </summary>
	public string[] EnemyUsedRadarBonus
	{
		get { return new string[] {
					 "O inimigo está detectando navios com o radar!"
					,"O inimigo ativou o radar!"
				   };
		}
	}

	#endregion

	#region Textos

	/// <summary>
	/// Plain labels from here on need no formatting unless they contain braces; a literal brace in
	/// a template would have to be doubled or string.Format throws a FormatException.
	/// </summary>
	public string GameName { get { return "Ships N' Battles"; } }
	public string GameSiteUrl { get { return "http://game-site.example"; } }
	public string Singleplayer {get{ return "Singleplayer";} }
	public string Multiplayer { get { return "Multiplayer"; } }
	public string Scores {get{ return "Placar";} }
	public string Options {get{ return "Opções";} }
	public string On { get { return "Ligado"; } }
	public string Off { get { return "Desligado"; } }
	public string Help {get{ return "Ajuda";} }
	public string Credits {get{ return "Créditos";} }
	public string Quit{ get { return "Sair"; } }
	public string StartCombat{ get { return "Iniciar"; } }
	public string RedeployShips{ get { return "Reposicionar"; } }
	public string RotateShip{ get { return "Rotacionar"; } }
	public string BackToMainMenu{ get { return "Voltar ao menu"; } }
	public string EnemyIsReady { get { return "O inimigo está pronto! Aguardando por você..."; } }
	public string EnemyIsDeploying { get { return "O inimigo está reposicionando..."; } }
	public string YourTurn { get { return "Sua vez!"; } }
	public string EnemyTurn { get { return "Vez do inimigo!"; } }
	public string Battle { get { return "Atacar!"; } }
	public string Resume { get { return "Continuar"; } }
	public string EnemyHasDisconnected { get { return "A conexão foi perdida!"; } }
	public string EnemyHasPaused { get { return "O inimigo pausou"; } }
	public string EasyMode { get { return "Fácil"; } }
	public string MediumMode { get { return "Médio"; } }
	public string HardMode { get { return "Difícil"; } }
	public string ExtremeMode { get { return "Extremo"; } }
	public string Back { get { return "Voltar"; } }
	public string NoFreeSquaresToDeployGhostShip { get { return "Não há quadrados livres o navio fantasma"; } }
	public string ChooseYourFirePosition { get { return "Escolha a posição do seu tiro"; } }
	public string TouchToProtectSquareWithForceField { get { return "Toque um quadrado para ativar o campo de força"; } }
	public string TouchToCountAroundShips { get { return "Toque um quadrado para contar os navios ao redor"; } }
	/// <summary>
	/// Singular and plural forms are separate templates, so the caller chooses by count: 1 gives "1
	/// navio", 3 gives "3 navios".
	/// </summary>
	public string CountShip { get { return "{0} navio"; } }
	public string CountShips { get { return "{0} navios"; } }
	/// <summary>
	/// {0} is the ship's model name; the bottom message bar uses this when the enemy hits one of
	/// your ships.
	/// </summary>
	public string EnemyHitShip { get { return "O inimigo acertou um {0}!"; } }
	public string EnemySankShip { get { return "O inimigo afundou um {0}!"; } }
	public string YouHitForceField { get { return "Você acertou um campo de força!"; } }
	public string EnemyHitForceField { get { return "O inimigo acertou um campo de força!"; } }
	public string EnemyHasRedeployedHisShips { get { return "O inimigo reposicionou os navios"; } }
	/// <summary>
	/// The redeploy texts form a sequence: the bottom message bar shows these for the first through
	/// fourth enemy redeploy in turn.
	/// </summary>
	public string EnemyHasRedeployedHisShipsAgain { get { return "O inimigo reposicionou os navios... de novo"; } }
	public string EnemyHasRedeployedHisShipsAgainAgain { get { return "O inimigo reposicionou os navios... outra vez"; } }
	public string EnemyHasRedeployedHisShipsUndecided { get { return "O inimigo reposicionou os navios... muito indeciso!"; } }
	/// <summary>
	/// Used from the fifth redeploy on, with {0} set to the running count, e.g. the fifth gives "O
	/// inimigo reposicionou os navios 5 vezes!".
	/// </summary>
	public string EnemyHasRedeployedHisShipsTimes { get { return "O inimigo reposicionou os navios {0} vezes!"; } }
	public string EnemyIsManualDeployingHisShips { get { return "O inimigo está reposicionando os navios"; } }
	public string Paused {get{ return "Pausado";} }
	public string GameOver {get{ return "Game Over";} }
	/// <summary>
	/// {0} is the number of turns, inserted as given.
	/// </summary>
	public string YouLoseInTurns { get { return "Você perdeu em {0} turnos!"; } }
	public string YouWonInTurns { get { return "Você venceu em {0} turnos!"; } }
	public string TryNextLevel { get { return "Próximo nível!"; } }
	public string PlayAgain { get { return "Jogue novamente!"; } }
	public string Retry { get { return "Tente novamente!"; } }
	public string DayAndNight { get { return "Dia e noite"; } }
	public string Auto { get { return "Auto"; } }
	public string OnlyDay { get { return "Dia"; } }
	public string OnlyNight { get { return "Noite"; } }
	public string Vibration { get { return "Vibração"; } }
	/// <summary>
	/// {0:00} pads the turn number to at least two digits, so turn 7 shows as "Turno:07"; {1} is
	/// inserted as the caller formats it.
	/// </summary>
	public string TurnAndTime { get { return ". Turno:{0:00} . Tempo:{1} ."; } }
	public string Loading { get { return "Carregando..."; } }
	public string TapToContinue { get { return "Toque para continuar"; } }

	public string Review { get{return "Review";} }
	/// <summary>
	/// The "\n\n" leaves a blank line between the battle count {0} and the question.
	/// </summary>
	public string ReviewQuestion { get { return "Você já jogou {0} batalhas.\n\nGostaria de nos contar o que você gostou neste jogo? (App Store Review)";}}
	public string Yes { get { return "Sim";} }
	public string RememberMeLater { get { return "Lembre-me mais tarde";} }
	public string DontAskAgain { get { return "Não me pergunte novamente!";} }

	/// <summary>
	/// Takes four arguments in order {0} to {3}; passing fewer makes string.Format throw a
	/// FormatException.
	/// </summary>
	public string WonSingleplayerNotification { get { return "venceu o nível {0} em {1} turnos no {2}. Você pode fazer melhor? - {3}"; } }
	/// <summary>
	/// Same four-argument layout as the singleplayer form, with {0} as the first argument instead
	/// of a level number.
	/// </summary>
	public string WonMultiplayerNotification { get { return "venceu {0} em {1} turnos no {2}. Você pode fazer melhor? - {3}"; } }
	/// <summary>
	/// {0} is the turn count; the multiplayer form takes two arguments, {0} then {1} as turns.
	/// </summary>
	public string SubmitSingleplayerHighScoreDisplayText { get { return "Won in {0} turns"; } }
	public string SubmitMultiplayerHighScoreDisplayText { get { return "Won {0} in {1} turns"; } }

	public string ArtAnd3DModeling { get { return "Arte & modelagem 3D"; } }
	public string ProgrammingAndAI { get { return "Programação & IA"; } }
	public string Testers { get { return "Testadores"; } }
	public string Soundtrack { get { return "Trilha sonora"; } }
	public string FxSounds { get { return "Efeitos sonoros"; } }
	public string From { get { return "de"; } }
	public string By { get { return "por"; } }
	public string Font { get { return "Fonte"; } }
	public string ThanksToAll { get { return "Obrigado a todos!"; } }

	public string TouchToBattle { get { return "Toque para iniciar a batalha";} }
	public string DoubleDamageBonus { get { return "Bônus Duplo Impacto"; } }
	public string ForceFieldBonus { get { return "Bônus Campo de Força"; } }
	public string GhostShipBonus { get { return "Bônus Navio Fantasma"; } }
	public string MultiFireBonus { get { return "Bônus Multi-tiro"; } }
	public string RadarBonus { get { return "Bônus Radar"; } }
	public string TeleguidedBonus { get { return "Bônus Teleguiado"; } }
	public string AircraftCarrier { get { return "Porta-aviões"; } }
	public string Submarine { get { return "Submarino"; } }
	public string Destroyer { get { return "Destroyer"; } }
	public string GhostShip { get { return "Navio fantasma"; } }
	public string Cruiser { get{ return "Cruzador";} }
	public string ForceFieldActivated { get { return "Campo de força ativado"; } }
	public string And { get { return "e"; } }
	/// <summary>
	/// {0} is the combo count, e.g. 3 gives "COMBO: 3x acertos!".
	/// </summary>
	public string CombosHit { get { return "COMBO: {0}x acertos!"; }}
	public string Language {get{return"Idioma";}}
	public string Bluetooth {get{return"via Bluetooth";}}
	public string BluetoothInfo {get{return"iOS próximos de você";}}
	public string GameCenter {get{return"via Game Center";}}
	public string GameCenterInfo {get{return"iOS ao redor do mundo";}}
	public string GlobalServer {get{return"via Global Server";}}
	public string GlobalServerInfo {get{return"iOS, Mac e Android ao redor do mundo";}}
	public string Lan {get{return"via LAN";}}
	public string LanInfo {get{return"iOS, Mac e Android na sua rede";}}
	public string VoiceChatEnabled {get{return"Chat de voz ativado";}}
	public string VoiceChatDisabled {get{return"Chat de voz desativado";}}
	public string Achievements { get { return "Achievements"; } }
	public string Leaderboards { get { return "Ranking Mundial"; } }
	/// <summary>
	/// {0} is the achievement name; the bottom message bar queues this when an achievement's
	/// percent reaches 100.
	/// </summary>
	public string AchievementUnlocked { get { return "Achievement {0} conquistado!"; }}
	public string NewRating { get { return "Novo rating: {0}"; } }

	public string Icons { get { return "Ícones"; } }

	/// <summary>
	/// The embedded "\n" splits the help text into two lines on screen.
	/// </summary>
	public string BonusHelp { get { return "Ao atirar você pode atingir um navio... ou não! \nCaso tenha sorte, ao errar um navio ainda poderá ganhar um bônus!"; } }
	/// <summary>
	/// The count and the list of bonus names are fixed text, so they have to be edited by hand if
	/// the set of bonuses changes.
	/// </summary>
	public string BonusTypesHelp { get { return "Existem 10 tipos de bônus: Duplo Impacto, Campo de Força, Impacto Total, Tiro em Cruz, Navio Fantasma, Multi-tiro, Radar, Teleguiado, Bombardeio Vertical e Bombardeio Horizontal."; } }

	public string DoubleDamageHelp { get { return "Se o seu tiro acertar um navio, ele causará o dobro de dano (2 áreas). Se acertar a água, nada ocorrerá!"; } }
	public string ForceFieldHelp { get { return "Permite que você proteja uma área com um campo de força. Esse campo de força ficará visível ao inimigo, porém ele nunca saberá o que está escondido (navio, submarino ou água)."; } }
	public string GhostShipHelp { get { return "Evoca um navio fantasma para lutar ao seu lado. Apesar de não ser necessário destruir o Navio Fantasma para vencer a batalha, ele pode ser útil para enganar o inimigo e manter os verdadeiros navios a salvo."; } }
	public string MultifireHelp { get { return "Dispara dois tiros simultâneos que atingirão dois pontos aleatórios do lado inimigo."; } }
	public string RadarHelp { get { return "Revela a quantidade de navios escondidos numa área de 9 quadrados."; } }
	public string TeleguidedHelp { get { return "É um tiro automático e certeiro, sendo que ele sempre acertará o navio mais próximo."; } }
	public string CrossFireBonus { get { return "Bônus Tiro em Cruz";}}
	public string HorizontalBomberBonus { get { return "Bônus Bombardeio Horizontal";}}
	public string VerticalBomberBonus { get { return "Bônus Bombardeio Vertical";}}
	public string FullDamageBonus { get { return "Bônus Impacto Total";}}
	public string FullDamageHelp { get { return "Qualquer navio atingido será totalmente destruído.";}}
	public string CrossFireHelp { get { return "Atira 5 tiros em formato de cruz.";}}
	public string VerticalBomberHelp { get { return "Uma linha vertical do tabuleiro será completamente bombardeada.";}}
	public string HorizontalBomberHelp { get { return "Uma linha horizontal do tabuleiro será completamente bombardeada.";}}
	public string Nickname { get { return "Apelido"; } }
	public string TapToAutoMatchEnemy { get { return "Toque para localizar um inimigo"; } }
	/// <summary>
	/// {0:N0} formats the number with group separators and no decimals according to the formatting
	/// culture in effect, e.g. 12345 becomes "12.345" under pt-BR rules.
	/// </summary>
	public string CombatsAroundTheWorld { get { return "Combates ao redor do mundo: {0:N0}"; } }
	public string AvailableEnemiesToCombat { get { return "Inimigos disponíveis para combate: {0:N0}"; } }
	public string LookingForYourEnemy { get { return "Por favor, aguarde\nEstamos procurando o seu \nINIMIGO..."; }}
	/// <summary>
	/// {0} and {1} sit on separate lines because of the embedded "\n" breaks.
	/// </summary>
	public string EnemyFound { get { return "INIMIGO LOCALIZADO:\n{0}\nutilizando um {1}"; }}
	public string HostCombat { get { return "Iniciar um combate"; }}
	public string JoinCombat { get { return "Entrar em um combate"; }}
	/// <summary>
	/// {0} receives the IP address text the caller passes.
	/// </summary>
	public string WaitingEnemyToJoin { get { return "Aguardando o inimigo entrar no combate no IP {0}..."; }}
	public string EnemyIP { get { return "IP do inimigo:"; }}
	public string ConnectToEnemy { get { return "Conectar ao inimigo"; }}
	public string TryingToConnectToEnemy { get { return "Tentando conectar ao inimigo..."; }}
	#endregion
}
