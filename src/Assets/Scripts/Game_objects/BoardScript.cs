/*
 * Builds one board's grid of squares, places a fleet of ships at random along with bonus catchers
 * on free squares, and answers the square and ship queries used when aiming and firing. Which ship
 * covers a square is stored in each square's Ship field and rebuilt by LockSquaresBelowShips,
 * which raycasts upward under every square; most queries that depend on current ship positions
 * force that rebuild first. Start must run BuildSquares, then DeployArmada, then DeployBonus,
 * because ships are placed onto the built grid and bonuses go only on squares without ships.
 * During manual deployment LateUpdate lets the mouse pick a ship and drag it onto free squares,
 * then rebuilds the links and sends at most one OnDeployingShipChanged message per frame. Static
 * fields share the two boards, the turn-dependent target board and a single aimed square across
 * every instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[AddComponentMenu("iBattleships/Game objects/BoardScript")]
public class BoardScript : MonoBehaviour {
	/// <summary>
	/// Counts every ship deployed, real or not; OnShipSank lowers it only for non-real ships of
	/// this board.
	/// </summary>
	private int m_totalShips = 0;
	/// <summary>
	/// Sum of RemainingHits of the real ships at the moment each was deployed; DeployArmada resets
	/// it and nothing in this class lowers it as ships are hit.
	/// </summary>
	private int m_totalShipsHits = 0;
	/// <summary>
	/// Grid origin offsets computed in Start from the board's position; BuildSquares places each
	/// square relative to them.
	/// </summary>
	private float m_left;
	private float m_top;
	/// <summary>
	/// Indexed [vertical, horizontal]; every query in this class uses that order, and BuildSquares
	/// maps the v index to world z and the h index to world x.
	/// </summary>
	private SquareScript[,] m_squares = new SquareScript [Config.BoardVerticalSquares,Config.BoardHorizontalSquares];
	private List<GameObject> m_ships = new List<GameObject>();
	private bool m_isManualDeploying = false;
	private bool m_isRedeploying = false;
	/// <summary>
	/// Static, so only one square on either board shows the aim at a time.
	/// </summary>
	private static SquareScript s_highlightSquare = null;
	/// <summary>
	/// Ship the player is moving in manual deployment; only MarkAsCurrentDeployingShip assigns it
	/// and this class never sets it back to null.
	/// </summary>
	private GameObject m_currentDeployingShip = null;
	private Transform m_armadaContainer;
	public static GameObject PlayerBoard;
	public static BoardScript PlayerBoardScript;
	public static GameObject EnemyBoard;
	public static BoardScript EnemyBoardScript;
	public Material DeployingShipSquareMaterial = null;
	public Material LockedSquareMaterial = null;
	public Material FreeSquareMaterial = null;
	/// <summary>
	/// Static id of the ship grabbed by the current mouse press; 0 when no press holds a ship,
	/// which LateUpdate restores on mouse release during manual deploy. While nonzero, rotation is
	/// refused and a ship hit by the ray is not reselected.
	/// </summary>
	private static int s_lastShipInstanceID = 0;
	/// <summary>
	/// Raised on every selection change and flushed once per frame by SendAfterLateUpdateMessages,
	/// so several changes in one frame yield a single message.
	/// </summary>
	private bool m_currentDeployingShipHasChanged = false;
	
	public static SquareScript HighlightSquare {
		get { return s_highlightSquare; }
		set { s_highlightSquare = value; }
	}
	
	/// <summary>
	/// On the local player's turn the non-target board is the player's own board and the target is
	/// the enemy board; otherwise the roles swap.
	/// </summary>
	public static GameObject CurrentNonTargetBoard {
		get { return (PlayerScript.Instance.IsMyTurn) ? PlayerBoard : EnemyBoard; }
	}
	
	public static GameObject CurrentTargetBoard {
		get { return (PlayerScript.Instance.IsMyTurn) ? EnemyBoard : PlayerBoard; }
	}
	
	/// <summary>
	/// Same turn rule as CurrentTargetBoard, returning the board's script instead of its
	/// GameObject.
	/// </summary>
	public static BoardScript CurrentTargetBoardScript {
		get { return (PlayerScript.Instance.IsMyTurn) ? EnemyBoardScript : PlayerBoardScript; }
	}
	
	public IList<GameObject> Ships {
		get { return m_ships; }
	}
	
	public int TotalShips {
		get { return m_totalShips; }
	}
	
	public int TotalShipsHits {
		get { return m_totalShipsHits; }
	}
	
	public SquareScript[,] Squares {
		get { return m_squares; }
	}
	
	/// <summary>
	/// The two boards are told apart only by world x; PlayerBoard must be assigned before this is
	/// read, since Start already reads it.
	/// </summary>
	public bool IsPlayerBoard {
		get { return (transform.position.x == BoardScript.PlayerBoard.transform.position.x); }
	}
	
	public bool HasCurrentDeployShip {
		get { return (m_currentDeployingShip != null); }
	}

	// Use this for initialization
	void Start () {
		// Offsets are fixed world units from the board's transform; BuildSquares adds 3.5 plus the
		// square index times the square size to them.
		m_left = transform.position.x - 31.25f;
		m_top = transform.position.z - 20.25f - 1;
		
		// Order matters: ships are placed onto the squares built here, and bonuses go only on
		// squares that DeployArmada left without a ship.
		BuildSquares();
		DeployArmada();
		DeployBonus();
		
		Messenger.Send("OnBoardStarted", IsPlayerBoard);
	}
	
	void OnShipSank(GameObject ship) {
		ShipScript shipScript = ship.GetComponent<ShipScript>();
		// Only non-real ships of this board are dropped from m_ships and the total; real ships
		// stay listed after sinking.
		if (!shipScript.IsReal && ((shipScript.Board).GetInstanceID() == gameObject.GetInstanceID())) {
			m_ships.Remove(ship);
			m_totalShips--;
		}
	}
	
	/* ******************* MARK SQUARES ************************ */
	public bool MarkSquare() {
		// Returns true only when the pointer lands on a new, not yet hit square; the previous aim
		// is then hidden and the aim moved there.
		SquareScript square = GetSquareAt(Camera.main.ScreenPointToRay(Input.mousePosition));
		if (square == null) {
			return false;
		}
		
		// Re-aiming at the already highlighted square changes nothing and reports false.
		if (HighlightSquare != null && HighlightSquare.GetInstanceID() == square.GetInstanceID()) {
			return false;
		}
		
		SquareScript squareScript = (SquareScript) square.GetComponent("SquareScript");
		if (squareScript.IsHit) {
			return false;
		}
		
		if (s_highlightSquare != null) {
			s_highlightSquare.SendMessage("HideAim");
		}
		
		s_highlightSquare = square;
		s_highlightSquare.SendMessage("ShowAim");

		// s_highlightSquare was just set to a non-null square, so this always returns true at this
		// point.
		return (s_highlightSquare != null);
	}
	/* ******************* END MARK SQUARES ************************ */
	
	/* ******************* RETURN SQUARES ************************ */
	/* GET ALL FREE SQUARES */
	public IList<SquareScript> GetSquaresFree() {
		// Uses the current Ship links without rebuilding them; squares come out column by column,
		// h outer and v inner. Hit squares without a ship count as free.
		List<SquareScript> list = new List<SquareScript>();
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v, h];
				if (square.Ship == null) {
					list.Add(square);
				}
			}
		}
		
		return list;
	}
	/* END GET ALL FREE SQUARES */

	/* GET ALL SQUARES THAT HAS SB SHIP AND THAT WAS NOT YET HIT */
	public IList<SquareScript> GetSquaresNotFreeAndNotHit() {
		// Forces a raycast rebuild of the Ship links first so ships moved since the last rebuild
		// are seen.
		LockSquaresBelowShips(true);
		List<SquareScript> list = new List<SquareScript>();
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v, h];
				if (square.Ship != null && !square.IsHit) {
					list.Add(square);
				}
			}
		}
		
		return list;
	}
	/* END GET ALL SQUARES THAT HAS SB SHIP AND THAT WAS NOT YET HIT */

	/* GET ALL SQUARES THAT WAS NOT YET HIT */
	public IList<SquareScript> GetSquaresNotHit() {
		List<SquareScript> list = new List<SquareScript>();
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v, h];
				if (!square.IsHit) {
					list.Add(square);
				}
			}
		}
		
		return list;
	}
	/* END GET ALL SQUARES THAT WAS NOT YET HIT */
	
	/* GET ALL SQUARES THAT HAS SMOKE AREA */
	/* It doesnt return squares, which have hit ship, that is already sank. */
	public bool HasSmoke() {
		// Same test as GetSquaresWithSmoke but stops at the first hit square whose ship is not yet
		// sunk; the current Ship links are used without rebuilding.
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v, h];
				if (square.IsHit) {
					GameObject ship = square.Ship;
					if (ship != null && !(ShipScript.IsSank(ship))) {
						return true;
					}
				}
			}
		}
		
		return false;
	}
	/* END GET ALL SQUARES THAT HAS SMOKE AREA */
	
	/* GET ALL SQUARES THAT HAS SMOKE AREA */
	/* It doesnt return squares, which have hit ship, that is already sank. */
	public IList<SquareScript> GetSquaresWithSmoke() {
		// Hit squares on sunk ships and hit squares without a ship are left out.
		List<SquareScript> list = new List<SquareScript>();
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v, h];
				if (square.IsHit) {
					GameObject ship = square.Ship;
					if (ship != null && !(ShipScript.IsSank(ship))) {
						list.Add(square);
					}
				}
			}
		}
		
		return list;
	}
	/* END GET ALL SQUARES THAT HAS SMOKE AREA */
	
	/* GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN SQUARELY */
	/* It will return only valid squares around the the center of 4 squares in squarely format (right, top, left and bottom) and which squares were not hit. */
	/* Squares that are out of board area or that was hit, are invalid squares.*/
	public IList<SquareScript> GetSquaresNotHitAroundInSquarely(SquareScript centerSquare) {
		// Neighbours are tried in the order v+1, h+1, v-1, h-1; GetSquareAt returns null off the
		// board, so a center at (0,0) yields at most (1,0) and (0,1).
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		AddSquareNotHitToList(v + 1, h, list);
		AddSquareNotHitToList(v, h + 1, list);
		AddSquareNotHitToList(v - 1, h, list);
		AddSquareNotHitToList(v, h - 1, list);
		
		return list;
	}
	/* END GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN SQUARELY */
	
	/* GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN SQUARELY */
	/* It will return only valid squares around the the center of 4 squares in squarely format (right, top, left and bottom) and which squares were not hit. */
	/* Squares that are out of board area or that was hit, are invalid squares.*/
	public IList<SquareScript> GetSquaresNotFreeAndNotHitAroundInSquarely(SquareScript centerSquare) {
		// Filters the not-hit orthogonal neighbours to those with a ship link; links are not
		// rebuilt here.
		IList<SquareScript> squares = GetSquaresNotHitAroundInSquarely(centerSquare);
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
		foreach (SquareScript square in squares) {
			if (square.Ship != null) {
				list.Add(square);
			}
		}
		
		return list;
	}
	/* END GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN SQUARELY */
	
	/* GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN SQUARELY */
	/* It will return only valid squares around the the center of 4 squares in squarely format (right, top, left and bottom). */
	/* Squares that are out of board area are invalid squares.*/
	public IList<SquareScript> GetSquaresAroundInSquarely(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// Like GetSquaresNotHitAroundInSquarely but keeps hit squares too.
		AddSquareToList(v + 1, h, list);
		AddSquareToList(v, h + 1, list);
		AddSquareToList(v - 1, h, list);
		AddSquareToList(v, h - 1, list);
		
		return list;
	}
	/* END GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN SQUARELY */

	/* GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN DIAGONAL */
	/* It will return only valid squares around the the center of 4 squares in diagonal format (right-top, top-left, left-bottom and bottom-right). */
	/* Squares that are out of board area are invalid squares.*/
	public IList<SquareScript> GetSquaresAroundInDiagonal(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// Order is (v+1,h+1), (v-1,h+1), (v-1,h-1), (v+1,h-1); a corner square yields only one
		// diagonal.
		AddSquareToList(v + 1, h + 1, list);
		AddSquareToList(v - 1, h + 1, list);
		AddSquareToList(v - 1, h - 1, list);
		AddSquareToList(v + 1, h - 1, list);
		
		return list;
	}
	/* END GET ALL VALID SQUARES AROUND THE CENTER OF 4 SQUARES IN DIAGONAL */

	/* GET ALL VALID SQUARES IN HORIZONTAL LINE AROUND SQUARES */
	public IList<SquareScript> GetSquaresNotHitHorizontal(IList<SquareScript> centerSquares) {
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
		// Results are concatenated without removing duplicates: centers at (2,3) and (4,3) both
		// contribute (3,3) if it is not hit.
		foreach (SquareScript centerSquare in centerSquares) {
			list.AddRange(GetSquaresNotHitHorizontal(centerSquare));
		}
		
		return list;
	}
	
	public IList<SquareScript> GetSquaresNotHitHorizontal(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// Looks one step along the vertical index, v+1 then v-1, keeping h fixed.
		AddSquareNotHitToList(v + 1, h, list);
		AddSquareNotHitToList(v - 1, h, list);

		return list;
	}
	/* END GET ALL VALID SQUARES IN HORIZONTAL LINE AROUND SQUARES */
	
	/* GET ALL VALID SQUARES IN HORIZONTAL LINE AROUND SQUARES */
	public IList<SquareScript> GetSquaresHitHorizontal(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// Same neighbours as the single-square GetSquaresNotHitHorizontal, v+1 then v-1, but keeps
		// only hit squares.
		AddSquareHitToList(v + 1, h, list);
		AddSquareHitToList(v - 1, h, list);

		return list;
	}
	/* END GET ALL VALID SQUARES IN HORIZONTAL LINE AROUND SQUARES */
	
	/* GET ALL VALID SQUARES IN VERTICAL LINE AROUND SQUARES */
	public IList<SquareScript> GetSquaresNotHitVertical(IList<SquareScript> centerSquares) {
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
		foreach (SquareScript centerSquare in centerSquares) {
			list.AddRange(GetSquaresNotHitVertical(centerSquare));
		}
		
		return list;
	}
	
	public IList<SquareScript> GetSquaresNotHitVertical(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// Looks one step along the horizontal index, h+1 then h-1, keeping v fixed.
		AddSquareNotHitToList(v, h + 1, list);
		AddSquareNotHitToList(v, h - 1, list);

		return list;
	}
	/* END GET ALL VALID SQUARES IN VERTICAL LINE AROUND SQUARES */

	/* GET ALL VALID SQUARES IN VERTICAL LINE */
	/* It will return all squares, less the centerSquare, in the vertical line, from the of vertical center square. */
	public IList<SquareScript> GetSquaresNotHitVerticalLine(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
	
		// Walks the whole column h; for a center at v=2 it tries every other row of that column
		// and keeps those not hit.
		for (int i = 0; i < Config.BoardVerticalSquares; i++) {
			if (i != v) {
				AddSquareNotHitToList(i, h, list);
			}
		}

		return list;
	}
	/* END GET ALL VALID SQUARES IN VERTICAL LINE */

	/* GET ALL VALID SQUARES IN HORIZONTAL LINE */
	/* It will return all squares, less the centerSquare, in the horizontal line, from the of horizontal center square. */
	public IList<SquareScript> GetSquaresNotHitHorizontalLine(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
	
		// Walks the whole row v, skipping the center's own h.
		for (int i = 0; i < Config.BoardHorizontalSquares; i++) {
			if (i != h) {
				AddSquareNotHitToList(v, i, list);
			}
		}

		return list;
	}
	/* END GET ALL VALID SQUARES IN HORIZONTAL LINE */
	
	/* GET ALL VALUD SQUARES IN VERTICAL LINE */
	public IList<SquareScript> GetSquaresHitVertical(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// h+1 then h-1 at the same v, keeping only hit squares.
		AddSquareHitToList(v, h + 1, list);
		AddSquareHitToList(v, h - 1, list);

		return list;
	}
	/* END GET ALL VALUD SQUARES IN VERTICAL LINE */
	
	private void AddSquareNotHitToList(int v, int h, IList<SquareScript> list) {
		// Off-board coordinates give null and are skipped, which is how every neighbour helper
		// drops positions past the edges.
		SquareScript squareScript = this.GetSquareAt(v, h);
		if (squareScript != null && !squareScript.IsHit) {
			list.Add(squareScript);
		}
	}
	
	private void AddSquareNotHitToList(int v, int h, IList<GameObject> list) {
		SquareScript squareScript = this.GetSquareAt(v, h);
		if (squareScript != null && !squareScript.IsHit) {
			// Overload that collects the square's GameObject instead of its SquareScript.
			list.Add(squareScript.gameObject);
		}
	}
	
	private void AddSquareHitToList(int v, int h, IList<SquareScript> list) {
		SquareScript squareScript = this.GetSquareAt(v, h);
		if (squareScript != null && squareScript.IsHit) {
			list.Add(squareScript);
		}
	}
	
	/* GET ALL VALID SQUARES AROUND THE CENTER SQUARE */
	/* It will return only valid squares around the the center square, including the center square. */
	/* Squares that are out of board area are invalid squares.*/
	public IList<SquareScript> GetSquaresAround(SquareScript centerSquare) {
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		List<SquareScript> list = new List<SquareScript>(); /* RETURN */
			
		// The center itself comes first, then its eight neighbours starting at (v+1,h) and turning
		// through (v+1,h+1), (v,h+1) and onward; a corner center yields 4 squares, an edge center
		// 6, an inner one 9.
		AddSquareToList(v, h, list);
		AddSquareToList(v + 1, h, list);
		AddSquareToList(v + 1, h + 1, list);
		AddSquareToList(v, h + 1, list);
		AddSquareToList(v - 1, h + 1, list);
		AddSquareToList(v - 1, h, list);
		AddSquareToList(v - 1, h - 1, list);
		AddSquareToList(v, h - 1, list);
		AddSquareToList(v + 1, h - 1, list);
		
		return list;
	}
	/* END GET ALL VALID SQUARES AROUND THE CENTER SQUARE */
	
	private void AddSquareToList(int v, int h, IList<SquareScript> list) {
		SquareScript squareScript = this.GetSquareAt(v, h);
		if (squareScript != null) {
			list.Add(squareScript);
		}
	}
	
	/* GET ALL VALID SHIPS THAT IS AROUND THE CENTER SQUARE */
	public IList<GameObject> GetShipsAround(SquareScript centerSquare) {
		// Each ship is listed once even when it covers several of the up to nine squares; links
		// are not rebuilt first.
		IList<SquareScript> squares = GetSquaresAround(centerSquare);
		List<GameObject> list = new List<GameObject>();
		foreach (SquareScript square in squares) {
			GameObject ship = square.Ship;
			if (ship != null && !list.Contains(ship)) {
				list.Add(ship);
			}
		}
		
		return list;
	}
	/* END GET ALL VALID SHIPS THAT IS AROUND THE CENTER SQUARE */
	
	/* GET ALL VALID SHIPS THAT IS AROUND THE CENTER SQUARE AND THAT WAS NOT SANK */
	public IList<GameObject> GetShipsNotSankAround(SquareScript centerSquare) {
		// Rebuilds links first, then keeps each distinct ship whose RemainingHits is above 0.
		LockSquaresBelowShips (true);
		IList<SquareScript> squares = GetSquaresAround(centerSquare);
		List<GameObject> list = new List<GameObject>();
		foreach (SquareScript square in squares) {
			GameObject ship = square.Ship;
			if (ship != null && !list.Contains(ship)) {
				ShipScript shipScript = ship.GetComponent<ShipScript>();
				if (shipScript.RemainingHits > 0) {
					list.Add(ship);
				}
			}
		}
		
		return list;
	}
	/* END GET ALL VALID SHIPS THAT IS AROUND THE CENTER SQUARE AND THAT WAS NOT SANK */

	/* GET ALL SHIPS THAT HAS THE THE SAME TOTAL NUMBER OF HITS AND */
	/* THAT HAS NOT YET BEEN HIT */
	public IList<ShipScript> GetShipsNotHitWithTotalHits(int totalHits) {
		List<ShipScript> list = new List<ShipScript>();
		foreach (GameObject ship in m_ships) {
			ShipScript shipScript = ship.GetComponent<ShipScript>();
			// Matches ships of the given size that have taken no hit at all, RemainingHits still
			// equal to TotalHits.
			if (shipScript.TotalHits == totalHits && shipScript.RemainingHits == shipScript.TotalHits) {
				list.Add(shipScript);
			}
		}
		
		return list;
	}
	/* END GET ALL SHIPS THAT HAS THE THE SAME TOTAL NUMBER OF HITS AND */
	/* THAT HAS NOT YET BEEN HIT */
	
	/* GET ALL SQUARES THAT HAS THE SAME SHIP */
	public IList<SquareScript> GetShipSquares(GameObject ship) {
		// Rebuilds links, then matches by instance id; the h-outer, v-inner scan returns a
		// vertical ship's squares by rising v and a horizontal one's by rising h, which
		// GetShipCenterSquare relies on.
		LockSquaresBelowShips(true);
		List<SquareScript> list = new List<SquareScript>();
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v,h];
				if (square.Ship != null && square.Ship.GetInstanceID() == ship.GetInstanceID()) {
					list.Add(square);
				}
			}
		}
		
		return list;
	}
	/* END GET ALL SQUARES THAT HAS THE SAME SHIP */
	/* ******************* END RETURN SQUARES ************************ */
	
	/* ******************* RETURN SHIP ************************ */
	private GameObject GetShipAtSquare(int v, int h) {
		// Null for off-board coordinates as well as for squares without a ship.
		SquareScript square = GetSquareAt(v, h);
		if (square == null) {
			return null;
		}
		
		return square.Ship;
	}
	/* ******************* END RETURN SHIP ************************ */
	
	/* ******************* RETURN SQUARE ************************ */
	public SquareScript GetSquareAt(int v, int h) {
		// Returns null rather than throwing for any index outside the grid; callers use this to
		// probe neighbours past the edges.
		if (v < 0 || v >= Config.BoardVerticalSquares || h < 0 || h >= Config.BoardHorizontalSquares) {
			return null;
		}
		
		return m_squares[v,h];
	}
	
	public SquareScript GetSquareAt(Vector3 point) {
		// Casts straight down from the given point to find the square under it.
		return GetSquareAt(new Ray(point, Vector3.down));
	}

	public SquareScript GetSquareAt(Ray ray) {
		// RaycastAll returns every hit along the ray; the first one tagged Square in the array
		// wins, so ships or other colliders on the way are passed over.
		RaycastHit[] hits = Physics.RaycastAll(ray);
		foreach (RaycastHit rayHit in hits) {
			if (rayHit.collider == null) {
				continue;
			}
			
			GameObject square = rayHit.collider.gameObject;
			if (square.tag == "Square") {
				return square.GetComponent<SquareScript>();
			}
		}
		
		return null;
	}
	/* ******************* END RETURN SQUARE ************************ */
	
	/* ******************* UNMARK SQUARE ************************ */
	public void UnmarkSquare() {
		// Unlike OnTurnChanged, this also disables the fire button, and it does nothing when no
		// square is aimed.
		if (s_highlightSquare != null) {
			s_highlightSquare.SendMessage("HideAim");
			s_highlightSquare = null;
			FireButtonScript.Instance.DisableIt();
		}
	}
	
	private void OnTurnChanged() {
		// Clears the shared aim when the turn changes, leaving the fire button as it is.
		if (s_highlightSquare) {
			s_highlightSquare.SendMessage ("HideAim");
		}
		
		s_highlightSquare = null;
	}
	/* ******************* END UNMARK SQUARE ************************ */
	
	void OnDrawGizmos () {
		Gizmos.DrawIcon(transform.position, "PlayerGizmo.png");
	}
	
	private void BuildSquares () {
		// Squares are parented under the child named Squares and each is given its indices and
		// owning board, so a SquareScript can lead back here.
		Transform squaresContainer = this.transform.Find("Squares");
		
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				// Example: with the board at x=0, h=0 gives -31.25 + 3.5 = -27.75; each further
				// column adds Config.SquareWidth.
				float x = m_left + h * Config.SquareWidth + 3.5f;
				float z = m_top + v * Config.SquareHeight + 3.5f;
				GameObject squareObj = GameObjectCenter.CreateSquare(new Vector3(x, Config.SquareY, z));
				squareObj.transform.parent = squaresContainer;
				SquareScript squareScript = (SquareScript) squareObj.GetComponent("SquareScript");
				squareScript.BoardVerticalIndex = v;
				squareScript.BoardHorizontalIndex = h;
				squareScript.Board = this.gameObject;
				m_squares[v,h] = squareScript;
			}
		}
	}

	private void DeployArmada() {
		// Counters are reset but m_ships is not cleared here; RedeployArmada empties it before
		// calling this. Models are added in the order Submarine, Destroyer, Cruiser, Battleship,
		// six ships in all, and GetGreatestShipNotSank depends on that order.
		m_totalShips = 0;
		m_totalShipsHits = 0;
		m_armadaContainer = this.transform.Find("Armada");
		DeployShips(ShipModel.Submarine, 1);
		DeployShips(ShipModel.Destroyer, 2);
		DeployShips(ShipModel.Cruiser, 2);
		DeployShips(ShipModel.Battleship, 1);
	}
	
	public void RedeployArmada() {
		foreach (GameObject ship in m_ships) {
			// DestroyImmediate removes the old ships' colliders at once, so the raycasts run by
			// DeployShips do not see them; Destroy would leave them until the end of the frame.
			DestroyImmediate(ship);
		}
		m_ships.Clear();
		
		DeployArmada();
		RedeployBonus();
		
		// Only the player's own board is pushed to the network after a redeploy.
		if (IsPlayerBoard) {
			PlayerScript.Instance.UpdateMyBoardInNetwork();
		}
		
		Messenger.Send("OnBoardArmadaRedeployed");
	}
	
	private void DeployBonus() {
		// Free is judged by the Ship links DeployArmada has just rebuilt; each picked entry is
		// removed so no square gets two bonuses, which needs at least Config.BonusPerBoard free
		// squares.
		IList<SquareScript> squares = GetSquaresFree();
		
		for (int i = 0; i < Config.BonusPerBoard; i++) {
			int randomIndex = UnityEngine.Random.Range(0, squares.Count);
			SquareScript square = squares[randomIndex];
			squares.RemoveAt(randomIndex);
			AddBonus(square.gameObject);
		}
		
		Messenger.Send("OnBonusDeployed");
	}
	
	public void AddBonus(GameObject square) {
		// Adds a catcher without setting a bonus type, unlike the overload below.
		square.AddComponent<BonusCatcherScript>();
	}
	
	public void AddBonus(SquareScript square, string bonusType) {
		BonusCatcherScript bonusScript = square.gameObject.AddComponent<BonusCatcherScript>();
		bonusScript.BonusType = bonusType;
	}
	
	public void RemoveAllBonus() {
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				BonusCatcherScript catcher = m_squares[v, h].GetComponent<BonusCatcherScript>();
				if (catcher != null) {
					// DestroyImmediate is used so that RedeployBonus can add new catchers straight
					// after without an old one still attached.
					DestroyImmediate(catcher);
				}
			}
		}
	}
	
	private void RedeployBonus() {
		this.RemoveAllBonus();
		this.DeployBonus();
	}
	
	public bool IsManualDeploying {
		get { return m_isManualDeploying; }
	}
	
	public bool IsRedeploying {
		get { return m_isRedeploying; }
	}
	
	public void StartManualDeploy() {
		// Repeated calls while already deploying do nothing, so the camera switch and message
		// happen once.
		if (!m_isManualDeploying) {
			m_isManualDeploying = true;
			CameraScript.Instance.ShowManualDeploy();
			Messenger.Send("OnBoardManualDeploymentStarted");
		}
	}
	
	public void StopManualDeploy() {
		if (m_isManualDeploying) {
			// Clears the deploying material and aim from every square before relinking ships and
			// re-placing bonuses.
			for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
				for (int v = 0; v < Config.BoardVerticalSquares; v++) {
					SquareScript squareScript = (SquareScript) m_squares[v,h].GetComponent("SquareScript");
					squareScript.HideAim();
				}
			}
			
			LockSquaresBelowShips(true);
			// Bonuses are laid out again because the ships may now cover different squares.
			RedeployBonus();
			// The flag is cleared before OnBoardManualDeploymentStoped is sent, so listeners
			// already read IsManualDeploying as false.
			m_isManualDeploying = false;
			
			Messenger.Send("OnBoardManualDeploymentStoped");
			CameraScript.Instance.ShowPlayerBoard();
		}
	}
	
	public void StartRedeploy() {
		if (!m_isRedeploying) {
			// Only switches the camera, flags the state and notifies; the per-frame dragging in
			// LateUpdate depends on m_isManualDeploying, not on this flag.
			m_isRedeploying = true;
			CameraScript.Instance.ShowManualDeploy();
			Messenger.Send("OnBoardRedeploymentStarted");
		}
	}
	
	public void StopRedeploy() {
		if (m_isRedeploying) {
			// Stopping does not relink squares or touch bonuses, unlike StopManualDeploy.
			m_isRedeploying = false;
			
			Messenger.Send("OnBoardRedeploymentStoped");
			CameraScript.Instance.ShowPlayerBoard();
		}
	}
	
	public ShipModel GetGreatestShipNotSank() {
		// Scans m_ships backwards; since DeployArmada adds models in rising order, the first ship
		// found with RemainingHits above 0 is of the latest model in that order, and Submarine is
		// returned when none has hits left.
		for (int i = m_ships.Count - 1; i >= 0; i--) {
			GameObject ship = m_ships[i];
			ShipScript shipScript = ship.GetComponent<ShipScript>();
			if (shipScript.RemainingHits > 0) {
				return shipScript.GetModel();
			}
		}
		
		return ShipModel.Submarine;
	}
	
	public int GetGreatestShipSquaresNotSank() {
		// Gives the RemainingHits of the last ship in m_ships that still has hits left, so a
		// damaged ship later in the list hides an untouched one before it: a last cruiser at 1
		// remaining yields 1. Returns 0 when none has hits left.
		for (int i = m_ships.Count - 1; i >= 0; i--) {
			GameObject ship = m_ships[i];
			ShipScript shipScript = ship.GetComponent<ShipScript>();
			if (shipScript.RemainingHits > 0) {
				return shipScript.RemainingHits;
			}
		}
		
		return 0;
	}
	
	public IList<GameObject> GetHitShips() {
		List<GameObject> list = new List<GameObject>();
		// Damaged but not sunk ships, listed in reverse deployment order.
		for (int i = m_ships.Count - 1; i >= 0; i--) {
			GameObject ship = m_ships[i];
			ShipScript shipScript = ship.GetComponent<ShipScript>();
			if (shipScript.RemainingHits > 0 && shipScript.RemainingHits != shipScript.TotalHits) {
				list.Add(ship);
			}
		}
		
		return list;
	}

	private bool IsSquareFree(int v, int h) {
		// Off-board positions count as not free; hit squares without a ship count as free, since
		// only the Ship link is checked.
		SquareScript square = this.GetSquareAt(v, h);
		if (square == null) {
			return false;
		}
		
		return (square.Ship == null);
	}
	
	public bool CanRotateCurrentDeployingShip() {
		// A nonzero s_lastShipInstanceID means the mouse still holds a ship from the current
		// press, so rotation waits for the release.
		if (m_currentDeployingShip == null || s_lastShipInstanceID != 0) {
			return false;
		}
		
		SquareScript centerSquare = GetShipCenterSquare(m_currentDeployingShip);
		if (centerSquare == null) {
			return false;
		}
		
		// An angle of 0 means there is no free space for the turned ship.
		float angle = GetRotateShipInManualDeployAngle(centerSquare);
		return !(angle == 0);
	}
	
	public void RotateShipInManualDeploy() {
		SquareScript centerSquare = GetShipCenterSquare(m_currentDeployingShip);
		float angle = GetRotateShipInManualDeployAngle(centerSquare);
		// Assumes CanRotateCurrentDeployingShip returned true; turns about the world Y axis
		// through the center square's position, so the ship pivots in place on the board.
		m_currentDeployingShip.transform.RotateAround(centerSquare.transform.position, new Vector3(0, 1, 0), angle);	
	}
	
	private float GetRotateShipInManualDeployAngle(SquareScript centerSquare) {
		ShipScript currentDeployingShipScript = m_currentDeployingShip.GetComponent<ShipScript>();
		ShipModel model = currentDeployingShipScript.GetModel();
		int v = centerSquare.BoardVerticalIndex;
		int h = centerSquare.BoardHorizontalIndex;
		float angle = 0;
		// A vertical ship turns by +90 degrees and a horizontal one by -90; each model needs the
		// squares around the center that its new span would cover to be free, e.g. a Cruiser
		// centered at (4,5) turning from vertical needs (4,4) and (4,6).
		if (currentDeployingShipScript.IsVertical) {
			switch (model) {
			case ShipModel.Submarine :
				// A Submarine always has room, as no square beyond the center is checked.
				angle = 90f;
				break;	
			case ShipModel.Destroyer :
				if (this.IsSquareFree(v, h + 1)) {
					angle = 90f;
				}
				break;	
			case ShipModel.Cruiser :
				if (this.IsSquareFree(v, h - 1) && this.IsSquareFree(v, h + 1)) {
					angle = 90f;
				}
				break;	
			case ShipModel.Battleship :
				if (this.IsSquareFree(v, h - 2) && this.IsSquareFree(v, h - 1) && this.IsSquareFree(v, h + 1) && this.IsSquareFree(v, h + 2)) {
					angle = 90f;
				}
				break;	
			}
		}
		else {
			switch (model) {
			case ShipModel.Submarine :
				angle = -90f;
				break;	
			case ShipModel.Destroyer :
				if (this.IsSquareFree(v + 1, h)) {
					angle = -90f;
				}
				break;	
			case ShipModel.Cruiser :
				if (this.IsSquareFree(v - 1, h) && this.IsSquareFree(v + 1, h)) {
					angle = -90f;
				}
				break;	
			case ShipModel.Battleship :
				if (this.IsSquareFree(v - 2, h) && this.IsSquareFree(v - 1, h) && this.IsSquareFree(v + 1, h) && this.IsSquareFree(v + 2, h)) {
					angle = -90f;
				}
				break;	
			}
		}
		
		return angle;
	}
	
	private SquareScript GetShipCenterSquare(GameObject ship) {
		IList<SquareScript> squares = GetShipSquares(ship);
		// The center is the first of 1 or 2 squares and the second of 3 or 4, e.g. a vertical
		// 3-square ship on v=4,5,6 pivots on v=5; any other count gives null.
		switch (squares.Count) {
			case 1: case 2 : return squares[0];
			case 3 : case 4 : return squares[1];
		}
		
		return null;
	}
	
	// Update is called once per frame
	void LateUpdate() {
		// Outside manual deploy only the message flush does anything, because
		// LockSquaresBelowShips(false) returns without work then.
		if (m_isManualDeploying) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (SHInput.GetMouseButton(0)) {
				RaycastHit[] hits = Physics.RaycastAll(ray);
				// With no ship selected yet, every hit is examined and the last ship hit in the
				// array, directly or through a square's Ship link, becomes current; only a direct
				// ship hit records s_lastShipInstanceID.
				if (m_currentDeployingShip == null) {
					for(int i = 0; i < hits.Length; i++) {
						RaycastHit hit = hits[i];
						switch(hit.transform.tag) {
							case "Ship":
								MarkAsCurrentDeployingShip(hit.transform.gameObject, true);
								break;
							case "Square":
								SquareScript selSquareScript = (SquareScript) hit.transform.gameObject.GetComponent("SquareScript");
								if (selSquareScript.Ship != null) {
									MarkAsCurrentDeployingShip(selSquareScript.Ship, false);
								}
								
								break;
						}
					}
				}
				else {
					
					// A ship under the pointer is selected only on a fresh press
					// (s_lastShipInstanceID 0); while held, hits on ships are ignored and only a
					// square hit with no ship on the ray moves the current ship.
					RaycastHit hitShip = SHRaycastHit.FindByTag(hits, "Ship");
					if (hitShip.transform != null) {
						if (s_lastShipInstanceID == 0) {
							MarkAsCurrentDeployingShip(hitShip.transform.gameObject, true);
						}
					}
					else {
						RaycastHit hitSquare = SHRaycastHit.FindByTag(hits, "Square");
						if (hitSquare.transform != null) {
							GameObject obj = hitSquare.transform.gameObject;
							ShipScript currentDeployingShipScript = (ShipScript) m_currentDeployingShip.GetComponent("ShipScript");
							int squares = ShipScript.GetSquaresByModel(currentDeployingShipScript.GetModel());
							SquareScript firstSquareScript = (SquareScript) obj.GetComponent("SquareScript");
							SquareScript firstCalcSquare = null;
							// A rotation quaternion with y of 0 is read as a ship lying along the
							// vertical index.
							if (m_currentDeployingShip.transform.rotation.y == 0) {
								int v = firstSquareScript.BoardVerticalIndex;
								// The search may move v to higher rows until the span fits, the
								// pointer square's row being the span's last. Squares are not
								// marked here; LockSquaresBelowShips at the end of LateUpdate
								// relinks them from the new ship position.
								if (AreVerticalSquaresFree(ref v, firstSquareScript.BoardHorizontalIndex, squares, m_currentDeployingShip)) {
									firstCalcSquare = m_squares[v, firstSquareScript.BoardHorizontalIndex];
									this.FitVerticalShipPosition(m_currentDeployingShip, squares, firstCalcSquare);
								}
							}
							else {
								int h = firstSquareScript.BoardHorizontalIndex;
								if (AreHorizontalSquaresFree(firstSquareScript.BoardVerticalIndex, ref h, squares, m_currentDeployingShip)) {
									firstCalcSquare = m_squares[firstSquareScript.BoardVerticalIndex, h];
									this.FitHorizontalShipPosition(m_currentDeployingShip, squares, firstCalcSquare);
								}
							}
						}
					}
				}
			}
			else {
				// Releasing the button ends the grab, so the next press may select a ship again
				// and rotation is allowed.
				s_lastShipInstanceID = 0;
			}
			
			// Recolours squares every frame of manual deploy, using the links from the previous
			// rebuild.
			MarkSquaresToManualDeploy();
		}
		
		// Rebuilds links only while manual deploying; the flush after it sends at most one change
		// message per frame.
		LockSquaresBelowShips(false);
		SendAfterLateUpdateMessages();
	}
	
	public void MarkShipsAsDeploying(GameObject ship) {
		// Records s_lastShipInstanceID by default, so rotation stays refused until LateUpdate sees
		// a mouse release during manual deploy.
		MarkAsCurrentDeployingShip(ship);
		MarkSquaresToManualDeploy();
	}
	
	private void MarkAsCurrentDeployingShip(GameObject ship, bool changeLastShipInstanceID = true) {
		m_currentDeployingShip = ship;
		if (changeLastShipInstanceID) {
			s_lastShipInstanceID = m_currentDeployingShip.GetInstanceID();
		}
		m_currentDeployingShipHasChanged = true;
	}
	
	private void SendAfterLateUpdateMessages() {
		if (m_currentDeployingShipHasChanged) {
			m_currentDeployingShipHasChanged = false;
			Messenger.Send("OnDeployingShipChanged");
		}
	}
	
	public void MarkSquaresToManualDeploy () {
		// -1 stands for no ship; the null check in the loop also guards that case.
		int instanceId = (m_currentDeployingShip == null) ? -1 : m_currentDeployingShip.GetInstanceID();
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript squareScript = (SquareScript) m_squares[v,h].GetComponent("SquareScript");
				if (squareScript.Ship != null && m_currentDeployingShip != null && squareScript.Ship.GetInstanceID() == instanceId) {
					// Squares covered by the current ship get the deploying material; every other
					// square is reset through HideAim.
					m_squares[v, h].renderer.sharedMaterial = DeployingShipSquareMaterial;
				}
				else {
					squareScript.HideAim();
				}
			}
		}
	}
	
	public void LockSquaresBelowShips (bool force) {
		// force rebuilds in any state; with false it only runs during manual deploy, which
		// LateUpdate relies on.
		if (force || m_isManualDeploying) {
			for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
				for (int v = 0; v < Config.BoardVerticalSquares; v++) {
					GameObject shipObj = null;
					SquareScript squareScript = m_squares[v,h];
					// Casts upward from 5 units below each square, so the first ship-tagged hit in
					// the array becomes the square's link, or null when no ship is hit.
					RaycastHit[] hits = Physics.RaycastAll(squareScript.transform.position + new Vector3(0, -5, 0), Vector3.up);
					foreach (RaycastHit hit in hits) {
						if (hit.transform.tag == "Ship") {
							shipObj = hit.transform.gameObject;
							// A real ship over a square removes that square's bonus catcher;
							// Destroy takes effect at frame end.
							if (shipObj.GetComponent<ShipScript>().IsReal) {
								BonusCatcherScript catcher = squareScript.GetComponent<BonusCatcherScript>();
								if (catcher != null) {
									Destroy(catcher);
								}
							}
							
							break;
						}
					}
					
					squareScript.Ship = shipObj;
				}
			}
			
			// A second pass runs after all links are rebuilt so each hit square sees its current
			// ship.
			for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
				for (int v = 0; v < Config.BoardVerticalSquares; v++) {
					SquareScript squareScript = m_squares[v,h];
					GameObject shipObj = squareScript.Ship;
					if (squareScript.IsHit && shipObj != null) {
						ShipScript shipScript = shipObj.GetComponent<ShipScript>();
						// Smoke is added only while the ship has hits left and its SmokesCount is
						// below the hits taken, TotalHits - RemainingHits: with TotalHits 3 and
						// RemainingHits 1, smoke is created while SmokesCount is under 2.
						if (shipScript.RemainingHits > 0 && shipScript.SmokesCount < shipScript.TotalHits - shipScript.RemainingHits) {
							shipScript.CreateSmoke(squareScript.gameObject.transform.position);
						}
					}
				}
			}
		}
	}

	public GameObject[] DeployShips(ShipModel model, int quantity) {
		// Returns just the ships made by this call while also appending them to m_ships.
		GameObject[] ships = new GameObject[quantity];
		for (int i = 0; i < quantity; i++) {
			GameObject ship = GameObjectCenter.CreateShip(model, Vector3.zero);
			// Placement marks the chosen squares with this ship, so later ships in the same call
			// avoid them before the raycast rebuild at the end.
			GetAvailablePosition(ship, model);
			
			ship.transform.parent = m_armadaContainer;
			ShipScript shipScript = (ShipScript) ship.GetComponent("ShipScript");
			shipScript.Board = this.gameObject;
			m_totalShips++;
			// Only real ships add to the hit total.
			if (shipScript.IsReal) {
				m_totalShipsHits += shipScript.RemainingHits;
			}
			
			// Ships on the enemy board are hidden.
			if (!this.IsPlayerBoard) {
				ship.SendMessage("Hide");
			}
			
			ships[i] = ship;
			m_ships.Add(ship);
		}
		
		// Replaces the marks set during placement with links found by raycasting at the ships'
		// final positions.
		LockSquaresBelowShips(true);
		
		return ships;
	}
	
	private void GetAvailablePosition(GameObject ship, ShipModel model) {
		int v;
		int h;
		// Retries random spots until one fits; orientation is picked by a coin flip on each try.
		int squares = ShipScript.GetSquaresByModel(model);
		SquareScript square = null;
		while (square == null) {
			if (RandomHelper.NextBool()) {
				// Random.Range with ints excludes the maximum, so v runs from squares-1 to the
				// last row and the span v-(squares-1)..v starts on the board; for 3 squares on a
				// 10-row grid, v falls in 2..9.
				v = UnityEngine.Random.Range((squares - 1), Config.BoardVerticalSquares);
				h = UnityEngine.Random.Range(0, Config.BoardHorizontalSquares);
				if (AreVerticalSquaresFree(ref v, h, squares, ship)) {
					MarkVerticalSquares(v, h, squares, ship, false);
					square = m_squares[v, h];
					// The span's last square is passed as the center; FitVerticalShipPosition
					// places the ship midway between it and the span's first square.
					FitVerticalShipPosition(ship, squares, square);
				}
			}
			else {
				v = UnityEngine.Random.Range(0, Config.BoardVerticalSquares);
				h = UnityEngine.Random.Range((squares - 1), Config.BoardHorizontalSquares);
				if (AreHorizontalSquaresFree(v, ref h, squares, ship)) {
					MarkHorizontalSquares(v, h, squares, ship, false);
					square = m_squares[v,h];
					// Horizontal ships get a Flip message before being positioned.
					ship.SendMessage("Flip");
					FitHorizontalShipPosition(ship, squares, square);
				}
			}
		}		
	}

	private bool AreVerticalSquaresFree(ref int v, int h, int squares, GameObject ship) {
		// v is the last index of a span of squares cells ending at v and is updated to where the
		// span really ends. Squares held by this same ship count as free, so a ship can move over
		// its own old place.
		int vupperbound = m_squares.GetUpperBound(0);
		if (v < 0 || v > vupperbound) {
			return false;
		}
		
		int vlowerbound = v - (squares - 1);
		if (vlowerbound < 0) {
			// A span starting before row 0 is pushed up: v=1 with 3 squares gives lower bound -1,
			// so v becomes 2 and the span 0..2.
			v = v + (vlowerbound * -1);
			vlowerbound = 0;
		}
		else if (v < vupperbound) {
			// If the span's first square is blocked, the span slides one row up at once: 2 squares
			// at v=5 with (4,h) taken become v=6, span 5..6.
			SquareScript initialSquare = (SquareScript) (m_squares[vlowerbound,h].GetComponent("SquareScript"));
			if ((initialSquare.Ship != null && initialSquare.Ship != ship) || initialSquare.IsHit) {
				v = v + 1;
				vlowerbound = vlowerbound + 1;
			}
		}
		
		// Any blocked square in the span moves the end one row further and retries recursively;
		// once v passes the last row the first check returns false.
		for (int i = vlowerbound; i < (vlowerbound + squares) && i <= vupperbound; i++) {
			SquareScript square = (SquareScript) (m_squares[i,h].GetComponent("SquareScript"));
			if ((square.Ship != null && square.Ship != ship) || square.IsHit) {
				v = v + 1;
				return AreVerticalSquaresFree(ref v, h, squares, ship);
			}
		}
		
		return true;
	}
	
	private bool AreHorizontalSquaresFree(int v, ref int h, int squares, GameObject ship) {
		// Mirror of AreVerticalSquaresFree along the horizontal index, with v fixed and h the
		// span's last column.
		int hlowerbound = h - (squares - 1);
		int hupperbound = m_squares.GetUpperBound(1);
		if (h < 0 || h > hupperbound) {
			return false;
		}
		
		if (hlowerbound < 0) {
			h = h + (hlowerbound * -1);
			hlowerbound = 0;
		}
		else if (h < hupperbound) {
			SquareScript initialSquare = (SquareScript) (m_squares[v,hlowerbound].GetComponent("SquareScript"));
			if ((initialSquare.Ship != null && initialSquare.Ship != ship) || initialSquare.IsHit) {
				h = h + 1;
				hlowerbound = hlowerbound + 1;
			}
		}
		
		for (int i = hlowerbound; i < (hlowerbound + squares) && i <= hupperbound; i++) {
			SquareScript square = (SquareScript) (m_squares[v,i].GetComponent("SquareScript"));
			if ((square.Ship != null && square.Ship != ship) || square.IsHit) {
				h = h + 1;
				return AreHorizontalSquaresFree(v, ref h, squares, ship);
			}
		}
		
		return true;
	}
	
	private bool MarkVerticalSquares(int v, int h, int squares, GameObject ship, bool free) {
		// Sets, or with free clears, the Ship link of squares v-(squares-1)..v in column h;
		// returns false without marking when the span would start before row 0.
		int lowerbound = v - (squares - 1);
		if (lowerbound < 0) {
			return false;
		}
		
		for (int i = lowerbound; i < (lowerbound + squares) && i <= m_squares.GetUpperBound(0); i++) {
			SquareScript square = (SquareScript) (m_squares[i,h].GetComponent("SquareScript"));
			if (free) {
				square.Ship = null;
			}
			else {
				square.Ship = ship;
			}
		}
		
		return true;
	}
	
	private bool MarkHorizontalSquares(int v, int h, int squares, GameObject ship, bool free) {
		// Horizontal counterpart covering h-(squares-1)..h in row v, refusing a span that starts
		// before column 0.
		int lowerbound = h - (squares - 1);
		int upperbound = m_squares.GetUpperBound(1);
		
		if (lowerbound < 0 || lowerbound > upperbound) {
			return false;
		}
		
		for (int i = lowerbound; i < (lowerbound + squares) && i <= upperbound; i++) {
			SquareScript square = (SquareScript) (m_squares[v,i].GetComponent("SquareScript"));
			if (free) {
				square.Ship = null;
			}
			else {
				square.Ship = ship;
			}
		}
		
		return true;
	}

	private SquareScript GetFirstVerticalSquare(GameObject ship, int shipSquares, SquareScript centerSquare) {
		// First row of the span ending at the given square, clamped into the grid.
		int v = (centerSquare.BoardVerticalIndex) - (shipSquares - 1);
		int vupperbound = m_squares.GetUpperBound(0);
		if (v > vupperbound) {
			v = vupperbound;
		}
		else if (v < 0) {
			v = 0;
		}
		
		return m_squares[v, centerSquare.BoardHorizontalIndex];
	}
	
	private void FitVerticalShipPosition(GameObject ship, int shipSquares, SquareScript centerSquare) {
		SquareScript firstSquare = this.GetFirstVerticalSquare(ship, shipSquares, centerSquare);
		Vector3 centerPos = centerSquare.transform.position;
		float x = centerPos.x; 
		float z = firstSquare.transform.position.z;
		// z ends midway between the first and last squares, e.g. first at z=10 and last at z=20
		// gives 15; x comes from the given square and the ship keeps its own height.
		z = z + ((centerPos.z - z) / 2.0f);
		ship.transform.position = new Vector3(x, ship.transform.position.y, z);
	}
	
	private SquareScript GetFirstHorizontalSquare(GameObject ship, int shipSquares, SquareScript centerSquare) {
		int h = (centerSquare.BoardHorizontalIndex) - (shipSquares - 1);
		int hupperbound = m_squares.GetUpperBound(1);
		if (h > hupperbound) {
			h = hupperbound;
		}
		else if (h < 0) {
			h = 0;
		}
		
		return m_squares[centerSquare.BoardVerticalIndex, h];
	}
	
	private void FitHorizontalShipPosition(GameObject ship, int shipSquares, SquareScript centerSquare) {
		SquareScript firstSquare = this.GetFirstHorizontalSquare(ship, shipSquares, centerSquare);
		Vector3 centerPos = centerSquare.transform.position;
		float x = firstSquare.transform.position.x; 
		// x ends midway between the first and last squares of the row span; z comes from the given
		// square.
		x = x + ((centerPos.x - x) / 2.0f);
		float z = centerPos.z;
		ship.transform.position = new Vector3(x, ship.transform.position.y, z);
	}
	
	public bool HasContiguousFreeSquares(int contiguousSquares) {
		int count;
		
		// First scans each column, then each row, for a run of contiguousSquares squares that have
		// no ship link and are not hit; any blocked square resets the run, and runs never carry
		// from one line into the next.
		for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
			count = 0;
			for (int v = 0; v < Config.BoardVerticalSquares; v++) {
				SquareScript square = m_squares[v, h];
				if (square.Ship == null && !square.IsHit) {
					count++;
				}
				else {
					count = 0;
				}
				
				// Checked after every square, so the search ends as soon as a run reaches the
				// length.
				if (count == contiguousSquares) {
					return true;
				}
			}
		}
		
		for (int v = 0; v < Config.BoardVerticalSquares; v++) {
			count = 0;
			for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
				SquareScript square = m_squares[v, h];
				if (square.Ship == null && !square.IsHit) {
					count++;
				}
				else {
					count = 0;
				}
				
				if (count == contiguousSquares) {
					return true;
				}
			}
		}
		
		return false;
	}
	
	public int GetRemainingHits() {
		int remainingHits = 0;
		
		// Counts non-real ships too; GetRemainingHitsOfRealShips below keeps only real ones.
		foreach(GameObject ship in this.Ships) {
			ShipScript shipScript = (ShipScript) ship.GetComponent("ShipScript");
			remainingHits += shipScript.RemainingHits;
		}
		
		return remainingHits;
	}
	
	public int GetRemainingHitsOfRealShips() {
		int remainingHits = 0;
		
		foreach(GameObject ship in this.Ships) {
			ShipScript shipScript = (ShipScript) ship.GetComponent("ShipScript");
			if (shipScript.IsReal) {
				remainingHits += shipScript.RemainingHits;
			}
		}
		
		return remainingHits;
	}
	
	public int CountShipsNotSank() {
		// Sunk is judged by ShipScript.IsSank rather than by RemainingHits.
		int ships = 0;
		
		foreach (GameObject ship in this.Ships) {
			if (!ShipScript.IsSank(ship)) {
				ships++;
			}
		}
		
		return ships;
	}
	
	public int CountShipsNotSank(ShipModel shipModel) {
		int ships = 0;
		
		foreach (GameObject ship in this.Ships) {
			// Same count as CountShipsNotSank, restricted to one model.
			if (ShipScript.GetModel(ship) == shipModel && !ShipScript.IsSank(ship)) {
				ships++;
			}
		}
		
		return ships;
	}
}
