/*
 * Runs the local player's side of a battleship match: the readiness handshake, aiming and firing,
 * alternating turns, and exchanging board layouts with the opponent. Per-frame work goes through a
 * swappable IPlayerUpdateStrategy. It is empty until both sides are ready, switches to the combat
 * strategy at combat start or resume, and goes back to empty on pause or game over. Messenger
 * messages link the steps: a missile hit on our turn, or the enemy playing, starts
 * DelayChangeTurn, which waits and then flips IsMyTurn. Board layouts go out as pipe-joined
 * strings and come back in through the UpdateEnemy methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Skahal.Logging;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public PlayerScript()
    {
        // The static Instance is set in the constructor, so it points to whichever PlayerScript
        // was built last.
        Instance = this;
    }

    public static PlayerScript Instance;

    private bool m_hasAlreadyFiredInThisTurn;

    private bool m_isHost;

    /// <summary>
    /// Holds the turn number whose hit was last handled. It starts at 0 while m_currentTurn starts
    /// at 1, so the first hit is always handled.
    /// </summary>
    private int m_lastTurnAsMissileHasHitSomething = 0;    

    private bool m_enemyIsReady;

    private bool m_playerIsReady;

    private AimRedirectHandler m_aimRedirectHandler;

    private bool m_hasShipSankInThisTurn;

    private bool m_hasSentOnGameOver;

    public GUISkin Skin;

    public GUISkin ManualDeploySkin;

    public Texture2D ButtonCancelTexture;
    public Texture2D ButtonOkTexture;
    public Texture2D ButtonRotateTexture;
    public Texture2D ButtonStartTexture;
    public Texture2D ButtonRedeployTexture;
    public Texture2D ButtonManualDeployTexture;
    public Texture2D ButtonBackTexture;
    public Texture2D ButtonFireTexture;

    public AudioClip AimSound;
    private int m_currentTurn = 1;
    
    /// <summary>
    /// Update does nothing until a combat strategy replaces this empty strategy.
    /// </summary>
    private IPlayerUpdateStrategy m_updateStrategy = new EmptyPlayerUpdateStrategy();

    public bool IsHost
    {
        get
        {
            return m_isHost;
        }
        set
        {
            m_isHost = value;
        }
    }

    public bool IsReady
    {
        get
        {
            return m_playerIsReady;
        }
    }

    public bool EnemyIsReady
    {
        get
        {
            return m_enemyIsReady;
        }
    }		

    [HideInInspector]
    public bool IsMyTurn
    {
        get;
        private set;
    }

    public bool CanFire
    {
        get
        {
            // All three conditions must hold: the player has not fired this turn, it is the
            // player's turn, and the camera shows the enemy board.
            return
                !m_hasAlreadyFiredInThisTurn &&
                this.IsMyTurn &&
                CameraScript.Instance.State == CameraState.ShowingEnemyBoard;
        }
    }

    public void SetNextAimHandler(AimRedirectHandler handler)
    {
        this.m_aimRedirectHandler = handler;
    }

    public bool IsGameOver
    {
        get
        {
            int playerRemainingHits = BoardScript.PlayerBoardScript.GetRemainingHitsOfRealShips();
            int enemyRemainingHits = BoardScript.EnemyBoardScript.GetRemainingHitsOfRealShips();
            // The game is over as soon as either board has no remaining hits on real ships.
            return playerRemainingHits == 0 || enemyRemainingHits == 0;
        }
    }

    public bool CanStartCombat
    {
        get
        {
            return m_playerIsReady && m_enemyIsReady;
        }
    }

    public bool HasHitSomethingInThisTurn
    {
        get;
        private set;
    }

    private void Start()
    {
        SHLog.Debug("PlayerScript.Start");
        Messenger.Send("OnPlayerNameDefined", PlayerInfo.Name);
        Messenger.Send("OnPlayerRatingDefined", PlayerInfo.Rating);
        // This registration is what routes OnPaused and OnResumed to this object.
        Messenger.Register(gameObject, "OnPaused", "OnResumed");
        SHLog.Debug("PlayerScript STARTED!");
    }

    void OnPaused()
    {
        m_updateStrategy = new EmptyPlayerUpdateStrategy();
    }

    private void OnResumed()
    {
        // Resuming always installs the combat strategy, whatever strategy was active before the
        // pause.
        m_updateStrategy = new CombatStartedPlayerUpdateStrategy();
    }

    public void Initialize(bool isHost)
    {
        SHLog.Debug("Playerscript.IsHost = " + isHost);
        m_isHost = isHost;
        // Only the host starts with the turn. A non-host keeps IsMyTurn at its default of false.
        if (m_isHost)
        {
            this.IsMyTurn = true;
        }
    }

    void Update()
    {
        m_updateStrategy.Update(this);
    }

    private void SendOnCombatStart()
    {
        Messenger.Send("OnCombatStart");
        m_updateStrategy = new CombatStartedPlayerUpdateStrategy();
    }

    public void Fire()
    {
        if (IsMyTurn)
        {
            GameObject playerBoard = BoardScript.PlayerBoard;
            // The missile starts at height 3 above the player board's x and z position and aims at
            // the highlighted square.
            Vector3 sourcePosition = new Vector3(playerBoard.transform.position.x, 3, playerBoard.transform.position.z);

            Fire(sourcePosition, BoardScript.HighlightSquare.transform.position);
        }
    }

    private void AbortFire()
    {
        BoardScript.EnemyBoardScript.UnmarkSquare();
        Messenger.Send("OnPlayerAimUndone");
    }

    public void StartCombat()
    {
        BoardScript.PlayerBoardScript.StopManualDeploy();
        
        // The layout is sent before the ready flag is set and before combat can start.
        UpdateMyBoardInNetwork();

        Messenger.Send("OnPlayerIsReady");
        m_playerIsReady = true;
        
        CameraScript.Instance.ShowTurnTargetBoard();        
        // StartCombat and OnEnemyIsReady each set their own flag. Whichever runs second calls
        // SendOnCombatStart, so combat starts only once both sides are ready.
        if (m_enemyIsReady)
        {
            SendOnCombatStart();
        }

        Messenger.Send("OnPlayerReady");
    }

    public void HighlightSquareAim()
    {
        if (BoardScript.EnemyBoardScript.MarkSquare())
        {            
            // Without a redirect handler this is a normal aim. With one, the handler runs as a
            // coroutine on the highlighted square, the player board's mark is cleared, and the
            // handler is dropped so it applies to a single aim.
            if (m_aimRedirectHandler == null)
            {
                audio.PlayOneShot(AimSound, 0.1f);
                StartCoroutine(EnableFireButton());

                Messenger.Send("OnPlayerAimDone");
            }            
            else
            {
                StartCoroutine(m_aimRedirectHandler(BoardScript.HighlightSquare));
                BoardScript.PlayerBoardScript.UnmarkSquare();
                m_aimRedirectHandler = null;
            }            
        }
    }

    private IEnumerator EnableFireButton()
    {
        yield return new WaitForEndOfFrame();
    }

    public void OnEnemyIsReady()
    {
        m_enemyIsReady = true;
        if (m_playerIsReady)
        {
            SendOnCombatStart();
        }
    }

    public void Fire(Vector3 from, Vector3 target, bool withTrail)
    {
        // This flag keeps CanFire false until OnEnemyPlayed clears it on the opponent's turn.
        m_hasAlreadyFiredInThisTurn = true;
        
        if (BoardScript.HighlightSquare != null)
        {
            BoardScript.HighlightSquare.SendMessage("HideAim");	
        }
        
        MissilePoolScript.Fire(from, target, withTrail);
    }

    public void Fire(Vector3 from, Vector3 target)
    {
        this.Fire(from, target, true);
    }

    private void OnShipSank()
    {
        // Setting this flag makes DelayChangeTurn wait an extra 4 seconds.
        m_hasShipSankInThisTurn = true;
		if (this.IsGameOver)
		{			
            // The flag makes sure OnGameOver is sent only once if several sinks arrive. The player
            // wins if their own board still has hits left.
            if (!m_hasSentOnGameOver)
            {
                m_hasSentOnGameOver = true;
                bool isPlayerWinner = BoardScript.PlayerBoardScript.GetRemainingHitsOfRealShips() > 0;
    			Messenger.Send("OnGameOver", isPlayerWinner);
                m_updateStrategy = new EmptyPlayerUpdateStrategy();
            }
			// Disabling the component stops Update from running.
			enabled = false;
		}			
    }

    private void OnEnemyPlayed()
    {
        // The fired flag is cleared only when this is called on the opponent's turn. When it is
        // called from a hit on our own turn, the flag stays set until the opponent plays.
        if (!this.IsMyTurn)
        {
            m_hasAlreadyFiredInThisTurn = false;
        }

        StartCoroutine(DelayChangeTurn());
    }

    private IEnumerator DelayChangeTurn()
    {
        HasHitSomethingInThisTurn = false;

        // In single player the delay always runs, 4 seconds or 8 seconds if a ship sank, and
        // OnPlayerPlayed goes out only on our turn. In multiplayer the delay and the message
        // happen only on our turn.
        if (LevelLoaderScript.Instance.GameMode == GameMode.SinglePlayer)
        {
            yield return new WaitForSeconds(4);

            if (m_hasShipSankInThisTurn)
            {
                yield return new WaitForSeconds(4);
            }

            if (this.IsMyTurn)
            {
                Messenger.Send("OnPlayerPlayed");
            }
        }
        else if(this.IsMyTurn)
        {
            yield return new WaitForSeconds(4);

            if (m_hasShipSankInThisTurn)
            {
                yield return new WaitForSeconds(4);
            }

            Messenger.Send("OnPlayerPlayed");

        }

        // The turn flips only while the game is still going. It also advances the turn counter and
        // resets the sank flag for the next turn.
        if (!this.IsGameOver)
        {
            Messenger.Send("OnTurnChanging");
            
            IsMyTurn = !IsMyTurn;
            m_currentTurn++;
            m_hasShipSankInThisTurn = false;

            CameraScript.Instance.ShowTurnTargetBoard();

            Messenger.Send("OnTurnChanged");
        }
    }

    public void UpdateMyBoardInNetwork()
    {
        BoardScript playerBoard = BoardScript.PlayerBoardScript;
        IList<GameObject> myShips = playerBoard.Ships;

        // Positions and rotations share the ship's index, and the receiving side applies them by
        // that same index.
        string[] shipsPositions = new string[myShips.Count];
        string[] shipsRotations = new string[myShips.Count];

        for (int i = 0; i < myShips.Count; i++)
        {
            GameObject ship = myShips[i];
            Vector3 position = ship.transform.position;
            Quaternion rotation = ship.transform.rotation;

            shipsPositions[i] = Vector3Helper.Serialize(position);
            shipsRotations[i] = QuaternionHelper.Serialize(rotation);
        }

        SquareScript[,] squares = playerBoard.Squares;
        List<string> bonusCatchers = new List<string>();
        for (int y = 0; y < Config.BoardHorizontalSquares; y++)
        {    
            for (int x = 0; x < Config.BoardVerticalSquares; x++)
            {
                // Each square that carries a BonusCatcherScript adds an entry of the form
                // "position=type".
                BonusCatcherScript bonusCatcher = squares[x, y].GetComponent<BonusCatcherScript>();
                if (bonusCatcher != null)
                {
                    bonusCatchers.Add(string.Format("{0}={1}", Serializer.SerializeVector2(new Vector2(x, y)), bonusCatcher.BonusType));
                }
            }
        }

        // Enviar as mensagens:
        MessagesSwitchScript.UpdateEnemyBoard(this.networkView, string.Join("|", shipsPositions), string.Join("|", shipsRotations), string.Join("|", bonusCatchers.ToArray()));

    }

    private void UpdateEnemyShipsPositions(string shipsPositionMessage)
    {
        BoardScript boardScript = BoardScript.EnemyBoardScript;
        boardScript.LockSquaresBelowShips(true);

        Vector3[] shipsPositions = Vector3Helper.DeserializeMany(shipsPositionMessage);
        SHLog.Debug("UpdateEnemyShipsPositions received: " + shipsPositions.Length);
        // Only the first min(count) entries are applied. For example, 5 received positions and 4
        // ships update 4 ships, and any extras on either side are ignored.
        IList<GameObject> enemyShips = boardScript.Ships;

        // Atualiza as posiçoes dos navios do inimigo:
        for (int i = 0, total = Math.Min(shipsPositions.Length, enemyShips.Count); i < total; i++)
        {            
            enemyShips[i].transform.position = shipsPositions[i];
        }
        boardScript.LockSquaresBelowShips(true);
    }

    private void UpdateEnemyShipsRotations(string shipsRotations)
    {
        BoardScript boardScript = BoardScript.EnemyBoardScript;
        boardScript.LockSquaresBelowShips(true);

        IList<GameObject> enemyShips = boardScript.Ships;
        Quaternion[] rotations = QuaternionHelper.DeserializeMany(shipsRotations);
        SHLog.Debug("UpdateEnemyShipsRotations received: " + rotations.Length);
        SHLog.Debug(shipsRotations);
        // The same min rule as for positions applies: extra rotations or extra ships are skipped.
        for (int i = 0, total = Math.Min(rotations.Length, enemyShips.Count); i < total; i++)
        {
            enemyShips[i].transform.rotation = rotations[i];
        }

        boardScript.LockSquaresBelowShips(true);
    }

    private void UpdateEnemyBonus(string bonusSerialization)
    {
        // Each entry separated by '|' holds "position=type". An empty message gives one empty
        // entry, which the length check skips.
        string[] catchersSerialization = bonusSerialization.Split('|');
        BoardScript boardScript = BoardScript.EnemyBoardScript;

        // Existing bonuses are cleared first, so the enemy board ends up holding only the received
        // list.
        boardScript.RemoveAllBonus();
        int total = catchersSerialization.Length;
        SHLog.Debug("UpdateEnemyBonus received: " + total);
        SHLog.Debug(bonusSerialization);

        for (int i = 0; i < total; i++)
        {
            string[] bonusCatcherPart = catchersSerialization[i].Split('=');
            if (bonusCatcherPart.Length < 2)
            {
                continue;
            }
            Vector2 position = Serializer.DeserializeVector2(bonusCatcherPart[0]);
            string type = bonusCatcherPart[1];
            // Convert.ToInt32 on a float rounds to the nearest integer instead of truncating.
            int x = Convert.ToInt32(position.x);
            int y = Convert.ToInt32(position.y);
            SquareScript[,] squares = boardScript.Squares;
            // Coordinates outside the squares array are skipped instead of indexed.
            if (x < 0 || y < 0 || x >= squares.GetLength(0) || y >= squares.GetLength(1))
            {
                continue;
            }
            SquareScript square = boardScript.GetSquareAt(x, y);

            boardScript.AddBonus(square, type);
        }
    }
    
    private void OnMissileHitSomething()
    {
        // Only a hit on our own turn counts. DelayChangeTurn resets HasHitSomethingInThisTurn
        // right away, so the turn-number check is what stops a second hit in, say, turn 3 from
        // starting another turn change.
        if (this.IsMyTurn && !this.HasHitSomethingInThisTurn)
        {
            this.HasHitSomethingInThisTurn = true;
            if (m_lastTurnAsMissileHasHitSomething != m_currentTurn)
            {
                OnEnemyPlayed();
                m_lastTurnAsMissileHasHitSomething = m_currentTurn;
            }
        }
    }
    
    /// <summary>
    /// The handler returns an IEnumerator, so HighlightSquareAim runs it as a coroutine.
    /// </summary>
    public delegate IEnumerator AimRedirectHandler(SquareScript square);
}
