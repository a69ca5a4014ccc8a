/// <summary>
/// Supplies the US English text for the game's user interface and event messages through the
/// ITextGlobalization contract. Each member is a read-only property that returns a literal and
/// keeps no state, so the properties can be read in any order. Members typed string[] group
/// alternative wordings for one event; this code does not choose among them. Strings containing
/// {0}-style slots are composite format strings for string.Format, so an edit must keep each slot's
/// index and format specifier, or calls that supply the existing arguments will show the wrong
/// values.
/// </summary>
public class EnUsTextGlobalization : ITextGlobalization
{
    #region ITextGlobalization implementation

	/// <summary>
	/// A new eight-element array is built on every read, so a caller that changes the returned
	/// array does not change what later reads return. None of these wordings has a format slot, so
	/// they can be shown as they are.
	/// </summary>
	public string[] YouHitSomething
    {
        get{ return new string[] { "You hit something... GOOD SHOT!", "NICE SHOT! You hit something, your enemy is angry!", "You hit something... GOOD JOB!", "You hit something... WELL DONE!", "You hit something... WOOHOO!", "KABOOM!", "BAZINGA!", "NICE SHOT... enemy is angry, like an angry b...!" }; }
    }

	public string[] YouSankShip 
	{
        // Both wordings use the single slot {0}, so one format call fits either choice; for
        // example, formatting the first entry with "Cruiser" gives "GREAT! You sank a Cruiser!". A
        // literal brace added to these strings must be written as {{ or }}, or string.Format
        // throws FormatException.
        get{ return new string[]{ "GREAT! You sank a {0}!", "Hasta la vista, {0}!" }; }
	}

	public string[] YouSankSubmarine
	{
		get {return new string[]{"They all die in a yellow sub...!", "Bye, bye ... Captain Nemo!"};}
	}

	public string[] YouSankDestroyer
	{
		// Even a single wording is returned as a one-element array, matching the shape of the
		// other message sets.
		get {return new string[]{"You destroyed a DESTROYER !?"};}
	}

	public string[] YouSankBattleship
	{
		get {return new string[]{"The bigger they are...!", "A small leak can sink a great ship."};}
	}

	/// <summary>
	/// The EnemyUsed* sets hold fixed announcements of the opponent's bonuses. None of them has a
	/// format slot.
	/// </summary>
	public string[] EnemyUsedDoubleDamageBonus
	{
		get {return new string[]{"A double damage missile is comming ... watch out!"};}
	}

	public string[] EnemyUsedForceFieldBonus
	{
		get {return new string[]{"Enemy is protecting his side with a force field"};}
	}

	public string[] EnemyUsedGhostShipBonus
	{
		get {return new string[]{"Enemy is calling a ghost ship reinforcement!"};}
	}

	public string[] EnemyUsedMultifireBonus
	{
		get {return new string[]{"Two missiles are comming..."};}
	}

	public string[] EnemyUsedTeleguidedBonus
	{
		get {return new string[]{"A teleguided missile is comming... there is no escape!"};}
	}

	public string[] EnemyUsedRadarBonus
	{
		get {return new string[]{"Enemy is trying to detect your ships with his radar!", "Enemy has activated his radar!"};}
	}

	public string GameName
	{
		get {return "Ships N' Battles";}
	}

	public string GameSiteUrl
	{
		get {return "http://game-site.example/";}
	}

	public string Singleplayer
	{
		get {return "Singleplayer";}
	}

	public string Multiplayer
	{
		get {return "Multiplayer";}
	}

	public string Scores
	{
		get {return "Scores";}
	}

	public string Options
	{
		get {return "Options";}
	}

	public string On
	{
		get {return "On";}
	}

	public string Off
	{
		get {return "Off";}
	}

	public string Help
	{
		get {return "Help";}
	}

	public string Credits
	{
		get {return "Credits";}
	}

	public string Quit
	{
		get {return "Quit";}
	}

	public string StartCombat
	{
		get {return "Start";}
	}

	public string RedeployShips
	{
		get {return "Redeploy";}
	}

	public string RotateShip
	{
		get {return "Rotate";}
	}

	public string BackToMainMenu
	{
		get {return "Back to main menu";}
	}

	public string EnemyIsReady
	{
		get {return "The enemy is ready! Waiting for you...";}
	}

	public string EnemyIsDeploying
	{
		get {return "The enemy is deploying...";}
	}

	public string YourTurn
	{
		get {return "It's your turn";}
	}

	public string EnemyTurn
	{
		get {return "Enemy's turn";}
	}

	public string Battle
	{
		get {return "Battle!";}
	}

	public string Resume
	{
		get {return "Resume";}
	}

	public string EnemyHasDisconnected
	{
		get {return "Connection lost!";}
	}

	public string EnemyHasPaused
	{
		get {return "Enemy has paused";}
	}

	public string EasyMode
	{
		get {return "Easy";}
	}

	public string MediumMode
	{
		get {return "Medium";}
	}

	public string HardMode
	{
		get {return "Hard";}
	}

	public string ExtremeMode
	{
		get {return "Extreme";}
	}

	public string Back
	{
		get {return "Back";}
	}

	public string NoFreeSquaresToDeployGhostShip
	{
		get {return "There are no free squares to deploy Ghost ship";}
	}

	public string ChooseYourFirePosition
	{
		get {return "Choose your fire position";}	
	}

	public string TouchToProtectSquareWithForceField
	{
		get{ return "Touch a square to protect it with a force field"; }
	}

	public string TouchToCountAroundShips
	{
		get{ return "Touch a square to count the ships around"; }
	}

	public string CountShip
	{
		// Singular and plural forms are kept as separate templates; the caller picks one by count,
		// giving "1 ship" from this one or "3 ships" from CountShips.
		get{ return "{0} ship"; }
	}

	public string CountShips
	{
		get{ return "{0} ships"; }
	}

	public string EnemyHitShip
	{
		// {0} receives the ship's display name; for example, "Submarine" gives "Enemy hit a
		// Submarine!".
		get{ return "Enemy hit a {0}!"; }
	}

	public string EnemySankShip
	{
		get{ return "Enemy sank a {0}!"; }
	}

	public string YouHitForceField
	{
		get {return "You hit a force Field!";}
	}

	public string EnemyHitForceField
	{
		get {return "Enemy hit a force field!";}
	}

	public string EnemyHasRedeployedHisShips
	{
		get {return "The enemy has redeployed his ships";}
	}

	/// <summary>
	/// These redeploy messages form a growing series of fixed texts. The count-based form
	/// EnemyHasRedeployedHisShipsTimes is the only one in the series that takes an argument.
	/// </summary>
	public string EnemyHasRedeployedHisShipsAgain
	{
		get {return "The enemy has redeployed his ships ... again";}
	}

	public string EnemyHasRedeployedHisShipsAgainAgain
	{
		get {return "The enemy has redeployed his ships ... again ... again";}
	}

	public string EnemyHasRedeployedHisShipsUndecided
	{
		get {return "The enemy has redeployed his ships ... so undecided!";}
	}

	public string EnemyHasRedeployedHisShipsTimes
	{
		// {0} takes the redeploy count; for example, 5 gives "The enemy has redeployed his ships 5
		// times!".
		get {return "The enemy has redeployed his ships {0} times!";}
	}

	public string EnemyIsManualDeployingHisShips
	{
		get {return "The enemy is deploying his ships...";}
	}

	public string Paused
	{
		get {return "PAUSED";}
	}

	public string GameOver
	{
		get {return "Game Over";}
	}

	public string YouLoseInTurns
	{
		get {return "You lose in {0} turns!";}
	}

	public string YouWonInTurns
	{
		get {return "You won in {0} turns!";}
	}

	public string TryNextLevel
	{
		get {return "Try next level!";}
	}

	public string PlayAgain
	{
		get {return "Play again!";}
	}

	public string Retry
	{
		get {return "Retry!";}
	}

	public string DayAndNight
	{
		get {return "Day and night";}
	}

	public string Auto
	{
		get {return "Auto";}
	}

	public string OnlyDay
	{
		get {return "Day";}
	}

	public string OnlyNight
	{
		get {return "Night";}
	}

	public string Vibration
	{
		get {return "Vibration";}
	}

	public string TurnAndTime
	{
		// {0:00} pads the turn to at least two digits without cutting longer values: 7 becomes
		// "07" and 123 stays "123". {1} is inserted as its argument formats itself, so formatting
		// with 7 and "01:30" gives ". Turn:07 . Time:01:30 .".
		get {return ". Turn:{0:00} . Time:{1} .";}
	}

	public string Loading
	{
		get {return "Loading...";}
	}

	public string TapToContinue
	{
		get {return "Touch to continue";}
	}

	public string Review
	{
		get {return "Review";}
	}

	public string ReviewQuestion
	{
		// {0} is the battle count, and the two \n characters leave a blank line between the count
		// sentence and the question.
		get {return "You has already played {0} battles.\n\nWould you like to tell us what you like about this game? (App Store Review)";}
	}

	public string Yes
	{
		get {return "Yes";}
	}

	public string RememberMeLater
	{
		get {return "Remember me later";}
	}

	public string DontAskAgain
	{
		get {return "Don't ask me again!";}
	}

	public string WonSingleplayerNotification
	{
		// This template needs four arguments, in the order of the slots: the mode goes in {0} and
		// the turn count in {1}. Supplying fewer than four makes string.Format throw
		// FormatException.
		get {return "won singleplayer {0} mode in {1} turns in {2}. Can you do better? - {3}";}
	}

	public string WonMultiplayerNotification
	{
		// This matches WonSingleplayerNotification except that the word "singleplayer" and "mode"
		// are not in the text. {0} is therefore filled directly, and the template still takes four
		// arguments.
		get {return "won {0} in {1} turns in {2}. Can you do better? - {3}";}
	}

	public string SubmitSingleplayerHighScoreDisplayText
	{
		get {return "Won in {0} turns";}
	}

	public string SubmitMultiplayerHighScoreDisplayText
	{
		// The two slots come in a fixed order; for example, formatting with "Hard" and 12 gives
		// "Won Hard in 12 turns".
		get {return "Won {0} in {1} turns";}
	}

	public string ArtAnd3DModeling
	{
		get {return "Art & 3D modelling";}
	}

	public string ProgrammingAndAI
	{
		get {return "Programming & AI";}
	}

	public string Testers
	{
		get {return "Testers";}
	}

	public string Soundtrack
	{
		get {return "Soundtrack";}
	}

	public string FxSounds
	{
		get {return "Fx sounds";}
	}

	public string From
	{
		get {return "from";}
	}

	public string By
	{
		get {return "by";}
	}

	public string Font
	{
		get {return "Font";}
	}

	public string ThanksToAll
	{
		get {return "Thanks to all!";}
	}

	public string TouchToBattle
	{
		get {return "Touch to battle";}
	}

	public string DoubleDamageBonus
	{
		get {return "Double Damage bonus";}
	}

	public string ForceFieldBonus
	{
		get {return "Force Field bonus";}
	}

	public string GhostShipBonus
	{
		get {return "Ghost Ship bonus";}
	}

	public string MultiFireBonus
	{
		get {return "MultiFire bonus";}
	}

	public string RadarBonus
	{
		get {return "Radar bonus";}
	}

	public string TeleguidedBonus
	{
		get {return "Teleguided bonus";}
	}

	public string AircraftCarrier
	{
		get {return "Aircraft carrier";}
	}

	public string Submarine
	{
		get {return "Submarine";}
	}

	public string Destroyer
	{
		get {return "Destroyer";}
	}

	public string GhostShip
	{
		get {return "Ghost ship";}
	}

	public string Cruiser
	{
		get {return "Cruiser";}
	}

	public string ForceFieldActivated
	{
		get {return "Force field activated";}
	}

	public string And
	{
		get {return "and";}
	}

	public string CombosHit
	{
		// {0} comes just before the "x"; for example, 3 gives "3x hits COMBO!".
		get {return "{0}x hits COMBO!";}
	}

	public string Language
	{
		get {return "Language";}
	}

	public string Bluetooth
	{
		get {return "via Bluetooth";}
	}

	public string BluetoothInfo
	{
		get {return "iOS near to you";}
	}

	public string GameCenter
	{
		get {return "via Game Center";}
	}

	public string GameCenterInfo
	{
		get {return "iOS around the world";}
	}

	public string GlobalServer
	{
		get {return "via Global Server";}
	}

	public string GlobalServerInfo
	{
		get {return "iOS, Mac and Android around the world";}
	}

	public string Lan
	{
		get {return "via LAN";}
	}

	public string LanInfo
	{
		get {return "iOS, Mac and Android in your network";}
	}

	public string VoiceChatEnabled
	{
		get {return "Voice chat enabled";}
	}

	public string VoiceChatDisabled
	{
		get {return "Voice chat disabled";}
	}

	public string Achievements
	{
		get {return "Achievements";}
	}

	public string Leaderboards
	{
		get {return "World Ranking";}
	}

	public string AchievementUnlocked
	{
		// The achievement's name goes in {0} and is not quoted; the caller supplies it as display
		// text.
		get {return "Achievement {0} unlocked!";}
	}
	
	public string NewRating
	{
		// {0} is inserted as its argument formats itself, so a numeric rating shows in the default
		// format for its type.
		get {return "New rating: {0}";}
	}

	public string Icons
	{
		get{ return "Icons"; }
	}

	public string BonusHelp
	{
		get{ return "When you fire, you may hit a ship... or not!\nBut don't be afraid, because if you are lucky, you may still hit a bonus!"; }
	}

	public string BonusTypesHelp
	{
		// The ten bonus names are written out by hand and are not built from the *Bonus
		// properties, so adding or renaming a bonus means editing this sentence as well.
		get{ return "There are 10 types of bonus: Double Damage, Force Field, Full Damage, Cross Fire, Ghost Ship, Multifire, Radar, Teleguided, Vertical Bomber and Horizontal Bomber."; }
	}

	public string DoubleDamageHelp
	{
		get{ return "If your shot hits a ship, you will cause a double damage (two areas in one shot)."; }
	}

	public string ForceFieldHelp
	{
		get{ return "Allows you to choose an area to protect with a force field. This force field will be visible to the enemy, but he will never know what's behind it."; }
	}

	public string GhostShipHelp
	{
		get{ return "Summons a Ghost Ship to fight at your side. While destroying the Ghost Ship isn't needed to win the battle, it is useful to lure the enemy and keep the real ships safe."; }
	}

	public string MultifireHelp
	{
		get{ return "Simultaneous fires two shots that hit the enemy map at random areas."; }
	}

	public string RadarHelp
	{
		// The "9 units" is plain text; it is not linked to any value the radar logic uses.
		get{ return "You can reveal how many ships are hidden in a 9 units area."; }
	}

	public string TeleguidedHelp
	{
		get{ return "It's an automatic and flawless shot.  A Teleguided Bonus will always hit the nearest ship from you."; }
	}
	
	public string CrossFireBonus
	{
		get{ return "Cross Fire bonus"; }
	}
	
	public string HorizontalBomberBonus
	{
		get{ return "Horizontal Bomber bonus"; }
	}
	
	public string VerticalBomberBonus
	{
		get{ return "Vertical Bomber bonus"; }
	}
	
	public string FullDamageBonus
	{
		get{ return "Full Damage bonus"; }
	}
	
	public string FullDamageHelp
	{
		get{ return "Any ship hit will be completely destroyed."; }
	}
	
	public string CrossFireHelp
	{
		// The shot count is written directly into the text, in the same way as the count in
		// RadarHelp.
		get{ return "Fires 5 shots in a cross pattern."; }
	}
	
	public string VerticalBomberHelp
	{
		get{ return "A vertical line will be completely bombed."; }
	}
	
	public string HorizontalBomberHelp
	{
		get{ return "A horizontal line will be completely bombed."; }
	}

	public string Nickname
	{
		get{ return "Nickname"; }
	}
	
	public string TapToAutoMatchEnemy
	{
		get{ return "Tap to auto match a enemy"; }
	}
	
	public string CombatsAroundTheWorld
	{
		// N0 shows the number with group separators and no decimals, using the culture that
		// string.Format receives; with an en-US culture, 12345 shows as "12,345".
		get{ return "Combats around the world: {0:N0}"; }
	}
	
	public string AvailableEnemiesToCombat
	{
		// This uses the same N0 formatting as CombatsAroundTheWorld, so a count of 1500 under an
		// en-US culture shows as "Available enemies to combat: 1,500".
		get{ return "Available enemies to combat: {0:N0}"; }
	}
	
	public string LookingForYourEnemy
	{
		// The line breaks are part of the text, so the message wraps the same way whatever the
		// width of the label showing it.
		get{ return "Please wait\nWe are looking for your \nENEMY..."; }
	}
	
	public string EnemyFound
	{
		// {0} and {1} each sit on their own line after the heading; for example, the arguments
		// "Player1" and "Tablet" give three lines ending in "on a Tablet".
		get{ return "ENEMY FOUND:\n{0}\non a {1}"; }
	}
	
	public string HostCombat
	{
		get{ return "Host a combat"; }
	}
	
	public string JoinCombat
	{
		get{ return "Join a combat"; }
	}
	
	public string WaitingEnemyToJoin
	{
		// {0} takes the host's address as text and is inserted without any change.
		get{ return "Waiting a enenmy to join the combat on IP {0}..."; }
	}
	
	public string EnemyIP
	{
		get{ return "Enemy IP:"; }
	}
	
	public string ConnectToEnemy
	{
		get{ return "Connect to enemy"; }
	}
	
	public string TryingToConnectToEnemy
	{
		get{ return "Trying to connect to enemy..."; }
	}
	#endregion

}
