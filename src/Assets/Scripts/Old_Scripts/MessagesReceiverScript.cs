/*
 * Connects local game events to a remote opponent. The outgoing handlers turn local notifications
 * into named messages and send them through a communicator that all instances share statically.
 * The private receiving handlers, LoadLevel and UpdateEnemyBoard turn incoming names back into
 * local actions through Messenger, PlayerScript, the level loader and the bonus classes. The
 * communicator and voice chat come from the singleplayer factory until ChangeCommunicationFactory
 * installs another. Awake publishes one instance and keeps it across scene loads, and a delayed
 * flag holds the enemy's end of turn until the enemy's fire has played out.
 */
using System;
using System.Collections;
using Skahal.Logging;
using Skahal;
using UnityEngine;

public class MessagesReceiverScript : MonoBehaviour
{
    /// <summary>
    /// Set five seconds after an enemy missile or multifire arrives, and cleared when OnEnemyPlayed
    /// is finally forwarded, so it gates that forwarding.
    /// </summary>
    private bool m_enemyHasFired;

    private static ICommunicator s_communicator;
    private static IVoiceChat s_voiceChat;

    /// <summary>
    /// Runs before the first access to any static member, so the singleplayer pair is in place
    /// before any other factory is installed.
    /// </summary>
    static MessagesReceiverScript() {
        ChangeCommunicationFactory(new SingleplayerCommunicationFactory());
    }

    public static ICommunicator Communicator
	{
        get { return s_communicator; }
	}

    public static IVoiceChat VoiceChat
	{
        get { return s_voiceChat; }
	}
	
	#region MessagesReceiverScript messages to MessagesSwitchScript exposition

    public static MessagesReceiverScript Instance { get; private set; }

    /// <summary>
    /// OnMissileFired checks this together with the turn. Awake and every received LoadLevel set it
    /// back to true, so a level load re-enables missile sending.
    /// </summary>
    public bool AllowSendOnEnemyMissileFired { get; set; }

    #endregion
	
	#region Monobehaviour methods
	
	private void OnApplicationQuit()
    {
        SHLog.Debug("MessagesReceiverScript: closing communicator session.");
        // The communicator is static and shared, so quitting from any scene closes that single
        // session.
        s_communicator.CloseSession();
    }

	private void Awake()
	{
		AllowSendOnEnemyMissileFired = true;
		Instance = this;
		// Keeps this object, and with it every message handler, alive across scene loads;
		// whichever copy wakes last overwrites Instance.
		DontDestroyOnLoad(gameObject);
	}
	
	#endregion
	
	#region Forwarding methods: Receiving enemy messages
    private IEnumerator DelayEnemyHasFired()
    {
        // OnEnemyPlayed waits out this fixed delay by polling; see the trace there.
        yield return new WaitForSeconds(5);
        m_enemyHasFired = true;
    }

    private void LoadLevel(string level)
    {
        AllowSendOnEnemyMissileFired = true;
        
        SHLog.Debug("Bluetooth message received: LoadLevel");

        // The loader handles this in LoadLevelBluetooth, the same entry
        // MessagesSwitchScript.LoadLevel uses on the sending side, so both players load through
        // one path.
        LevelLoaderScript.Instance.SendMessage("LoadLevelBluetooth", level);
        
        //When player enter in the board scene enable chat senders:
        if (level == "BoardScene")
        {
            // Voice chat is switched on only for the board scene; other levels leave it as it was.
            s_voiceChat.Enabled = true;
        }
    }

    
    public static void ChangeCommunicationFactory(ICommunicationFactory communicationFactory)
	{
        // Both references are replaced together, and the previous communicator is dropped without
        // CloseSession being called here.
        s_communicator = communicationFactory.CreateCommunicator();
        s_voiceChat = communicationFactory.CreateVoiceChat();
	}
    
    private void UpdateEnemyBoard(string messages)
    {
        SHLog.Debug("-----UpdateEnemyBoard");
        // Expects positions_rotations_bonus as built by MessagesSwitchScript.UpdateEnemyBoard. For
        // example, "a_b_c" gives positions a, rotations b and bonus c. If any part contains '_',
        // the fields shift, and fewer than three parts throws IndexOutOfRangeException.
        var boardMessages = messages.Split('_');

        PlayerScript.Instance.SendMessage("UpdateEnemyShipsPositions", boardMessages[0]);
        PlayerScript.Instance.SendMessage("UpdateEnemyShipsRotations", boardMessages[1]);
        PlayerScript.Instance.SendMessage("UpdateEnemyBonus", boardMessages[2]);

        // Raised only after all three updates have gone to PlayerScript.
        Messenger.Send("OnEnemyShipsRedeployed");
    }

    #endregion
	
	#region Forwarding methods: Sending enemy messages

    /// <summary>
    /// Each handler in this group sends the OnEnemy name of one of the receiving handlers in this
    /// class, so renaming one side means renaming the other.
    /// </summary>
    void OnPlayerPlayed()
    {
        SendMessageToEnemy("OnEnemyPlayed");
    }
    void OnPlayerIsReady()
    {
        SendMessageToEnemy("OnEnemyIsReady");
    }
    void OnPlayerNameDefined(string playerName)
    {
        SendMessageToEnemy("OnEnemyNameDefined", playerName);
    }
    void OnPlayerRatingDefined(int playerRating)
    {
        // Sent as decimal text, which OnEnemyRatingDefined parses back with Convert.ToInt32.
        SendMessageToEnemy("OnEnemyRatingDefined", playerRating.ToString());
    }
    void OnMissileFired(OnMissileFiredMessageArgs args)
    {
        // A shot fired outside our turn, or while the flag is false, is never sent.
        if (PlayerScript.Instance.IsMyTurn && AllowSendOnEnemyMissileFired)
        {
            SendMessageToEnemy("OnEnemyMissileFired", args.Serialize());
        }
    }

    void OnBonusExecuted(IBonus bonus)
    {
        // Only the fact of execution is sent: the receiver runs whatever bonus is current on its
        // enemy bonus bar, so both bars must be in step.
        if (PlayerScript.Instance.IsMyTurn)
        {
            SendMessageToEnemy("OnEnemyBonusExecuted");
        }
    }
    void OnGhostShipDeployed(GameObject ghostShip)
    {
        if (PlayerScript.Instance.IsMyTurn)
        {
            var position = ghostShip.transform.position;
            var rotation = ghostShip.transform.rotation;
            
            //Because theses vectors have "long" numbers and bluetooth convertion lose
            //the precision, it's necessary to serialize it in order to use Parse from 
            //enemy side:
            var positionAndRot = string.Format("{0}|{1}", Vector3Helper.Serialize(position), QuaternionHelper.Serialize(rotation));
            
            // The payload is position then rotation, joined by '|', which is the order
            // OnEnemyGhostShipDeployed splits on.
            SendMessageToEnemy("OnEnemyGhostShipDeployed", positionAndRot);
        }
    }
    void OnForceFieldDeployed(GameObject forceField)
    {
        if (PlayerScript.Instance.IsMyTurn) {

            //Because theses vectors have "long" numbers and bluetooth convertion lose
            //the precision, it's necessary to serialize it in order to use Parse from 
            //enemy side:
            var position = Vector3Helper.Serialize(forceField.transform.position);

            SendMessageToEnemy("OnEnemyForceFieldDeployed", position);
        }
    }
    void OnMultifireFired(string squaresPosition)
    {
        if (PlayerScript.Instance.IsMyTurn) {
            // Passed through unchanged. OnEnemyMultifireFired expects two serialized vectors, the
            // first and last square, joined by '|'.
            SendMessageToEnemy("OnEnemyMultifireFired", squaresPosition);
        }
    }

    void OnPaused(bool playerHasPaused)
    {
        // Nothing is sent when the flag is false; OnResumed follows the same rule.
        if (playerHasPaused) {
            SendMessageToEnemy("OnEnemyPaused");
        }
    }

    void OnResumed(bool playerHasResumed)
    {
        if (playerHasResumed) {
            SendMessageToEnemy("OnEnemyResumed");
        }
    }

    void OnPlayerAimDone()
    {
        SendMessageToEnemy("OnEnemyAimDone");
    }

    void OnBoardArmadaRedeployed()
    {
        SendMessageToEnemy("OnEnemyBoardArmadaRedeployed");
    }

    void OnBoardManualDeploymentStarted()
    {
        SendMessageToEnemy("OnEnemyBoardManualDeploymentStarted");
    }

    
    #endregion

    #region Receiving Enemy actions

    private void OnEnemyMissileFired(string argsSerialized)
    {
        LogReceivedMessage("OnEnemyMissileFired", argsSerialized);

        var args = OnMissileFiredMessageArgs.Deserialize(argsSerialized);
        MissilePoolScript.Fire(BoardScript.EnemyBoard.transform.position, args.Target, args.WithTrail);

        // Starts the five-second timer that lets a pending OnEnemyPlayed through.
        StartCoroutine(DelayEnemyHasFired());
    }

    /// <summary>
    /// Ajusting OnEnemyPlayed in order to respect the 5 seconds rule for launch
    /// the onEnemyToggDone event.
    /// </summary>
    private void OnEnemyPlayed()
    {
        // Polls once a second until the flag is set. For example, a missile arrives at t=0 and
        // sets the flag at t=5; an OnEnemyPlayed arriving at t=0.2 retries at 1.2, 2.2, 3.2 and
        // 4.2, then is forwarded at 5.2. If no fire ever arrives, it keeps retrying.
        if (m_enemyHasFired)
        {
            // Cleared before forwarding, so the next turn's OnEnemyPlayed waits for that turn's
            // own fire.
            m_enemyHasFired = false;
            LogReceivedMessage("OnEnemyPlayed", null);
            
            Messenger.Send("OnEnemyPlayed");
        }
        else
        {
            StartCoroutine(DelayOnEnemyPlayed());
        }
    }

    private IEnumerator DelayOnEnemyPlayed()
    {
        yield return new WaitForSeconds(1);
        
        OnEnemyPlayed();
    }
    private void OnEnemyIsReady()
    {
        LogReceivedMessage("OnEnemyIsReady", null);
        Messenger.Send("OnEnemyIsReady");
    }
    private void OnEnemyNameDefined(string name)
    {
        LogReceivedMessage("OnEnemyNameDefined", name);
        Messenger.Send("OnEnemyNameDefined", name);
    }
    private void OnEnemyRatingDefined(string playerRating)
    {
        LogReceivedMessage("OnEnemyRatingDefined", playerRating);
        // Convert.ToInt32 returns 0 for null and throws FormatException for text that is not
        // numeric.
        Messenger.Send("OnEnemyRatingDefined", Convert.ToInt32(playerRating));
    }

    private void OnEnemyBonusExecuted()
    {
        LogReceivedMessage("OnEnemyBonusExecuted", null);
        BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus();
    }

    /// <summary>
    /// When receive this message will deploy the ghost ships.
    /// </summary>
    private void OnEnemyGhostShipDeployed(string positionAndRotation)
    {
        LogReceivedMessage("OnEnemyGhostShipDeployed", positionAndRotation);
        
        // The format is position|rotation as built by OnGhostShipDeployed; a payload without '|'
        // throws when index 1 is read.
        var posAndRotElements = positionAndRotation.Split('|');
        var position = Vector3Helper.Deserialize(posAndRotElements[0]);
        var rotation = QuaternionHelper.Deserialize(posAndRotElements[1]);
        
        GhostShipBonus.DeployGhostShip(BoardScript.EnemyBoardScript, position, rotation);
    }

    /// <summary>
    /// Receives a message sent by another player with the position of the forcefield
    /// and creates an forcefield with the base on this parameter and, obviously,
    /// on the board's scale.
    /// </summary>
    /// <param name="position">Position of the forcefield where should be the
    /// instance created.</param>
    private void OnEnemyForceFieldDeployed(string position)
    {
        LogReceivedMessage("OnEnemyForceFieldDeployed", position);

        var forceFieldCenter = Vector3Helper.Deserialize(position);        
        // Only x and z are kept, and the height is forced to 2 before the square lookup. For
        // example, (3.5, 0.1, -2) becomes (3.5, 2, -2).
        forceFieldCenter = new Vector3(forceFieldCenter.x, 2f, forceFieldCenter.z);
        
        var square = BoardScript.EnemyBoardScript.GetSquareAt(forceFieldCenter);
        
        ForceFieldBonus.CreateForceField(square);
    }

    /// <summary>
    /// Receives a message sent by another player with the position of the multifire
    /// and executes this action. Obviously, with the parameters serialized
    /// and deserialized.
    /// </summary>
    /// <param name="positions">Positions of the first and last squares of the multifire.</param>
    private void OnEnemyMultifireFired(string positions)
    {
        LogReceivedMessage("OnEnemyMultifireFired", positions);

        // Expects first|last, and only the first two parts are read.
        var squaresPositions = positions.Split('|');

        var first = Vector3Helper.Deserialize(squaresPositions[0]);
        var last = Vector3Helper.Deserialize(squaresPositions[1]);

        MultiFireBonus.Fire(first, last);
        
        // Multifire counts as the enemy's shot, so it also releases a waiting OnEnemyPlayed after
        // five seconds.
        StartCoroutine(DelayEnemyHasFired());
    }

    private void OnEnemyPaused()
    {    
        LogReceivedMessage("OnEnemyPaused", null);
        TimeManager.Pause(false);
    }

    private void OnEnemyResumed()
    {
        LogReceivedMessage("OnEnemyResumed", null);
        TimeManager.Resume(false);
    }

    private void OnEnemyAimDone()
    {
        LogReceivedMessage("OnEnemyAimDone", null);
        Messenger.Send("OnEnemyAimDone");
    }

    private void OnEnemyBoardArmadaRedeployed()
    {
        LogReceivedMessage("OnEnemyBoardArmadaRedeployed", null);
        Messenger.Send("OnEnemyBoardArmadaRedeployed");
    }

    private void OnEnemyBoardManualDeploymentStarted()
    {
        LogReceivedMessage("OnEnemyBoardManualDeploymentStarted", null);
        Messenger.Send("OnEnemyBoardManualDeploymentStarted");
    }
    #endregion

    #region Private methods
    private void SendMessageToEnemy(string message, string value)
    {
        LogSendingMessage(message, value);
        s_communicator.SendMessage(message, value);
    }
    /// <summary>
    /// Both overloads log before sending. This one sends a null value, which the log helper prints
    /// without a content part.
    /// </summary>
    private void SendMessageToEnemy(string message)
    {
        LogSendingMessage(message, null);
        s_communicator.SendMessage(message, null);
    }

    private static void LogReceivedMessage(string messageName, string messageContent)
    {
        // Only null selects the short form; an empty string still prints "name = .".
        if (messageContent == null) {
            SHLog.Debug(string.Format("Message received from enemy: {0}.", messageName));
        } else {
            SHLog.Debug(string.Format("Message received from enemy: {0} = {1}.", messageName, messageContent));
        }
    }

    private static void LogSendingMessage(string messageName, string messageContent)
    {
        if (messageContent == null) {
            SHLog.Debug(string.Format("Sending message to enemy: {0}.", messageName));
        } else {
            SHLog.Debug(string.Format("Sending message to enemy: {0} = {1}.", messageName, messageContent));
        }
    }
    #endregion
}
