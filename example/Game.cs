// The start's host loop: typed commands become taps, typing, touches on screen and time passing.
using System;
using System.Globalization;
using System.Linq;
using iBattleships.Versioning;
using Skahal.HUD.EZGUI;
using UnityEngine;

/// <summary>
/// Drives the running game from typed commands: Start runs once, then each Execute call acts on the
/// loaded scene and lets engine time pass; returning false ends Program's read loop.
/// </summary>
public static class Game
{
	#region Public methods

	public static bool TryParseVersion (string name, out GameVersionFactoryType version)
	{
		// Enum.TryParse also accepts numbers, so IsDefined rejects values with no name (such as
		// "99"), and the digit check rejects a number even when it has a name ("0"); case must
		// match because ignoreCase is false.
		return Enum.TryParse (name, false, out version) && Enum.IsDefined (typeof(GameVersionFactoryType), version) && !char.IsDigit (name [0]);
	}

	public static void Start (GameVersionFactoryType version)
	{
		EngineHost.Reset ();
		// Registration comes after Reset and before LoadScene, so the MainScene being loaded is
		// the one bound to this version.
		Scenes.Register (version);
		EngineHost.Output ("version " + version);
		EngineHost.LoadScene ("MainScene");
		// One second of frames lets the loaded scene start up before the first command is read.
		EngineHost.Run (1f);
	}

	public static bool Execute (string line)
	{
		// RemoveEmptyEntries merges runs of spaces, so "tap  Menu   Play" gives [tap, Menu, Play];
		// paths are rejoined with single spaces.
		string[] words = line.Trim ().Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

		if (words.Length == 0) {
			// A blank line runs no time and keeps the loop going.
			return true;
		}

		switch (words [0]) {
		case "tap":
			Tap (string.Join (" ", words.Skip (1)));
			break;
		case "type":
			Type (words.Skip (1).ToArray ());
			break;
		case "touch":
			// Touch gets every word, including "touch" itself, so its indexes start at 1.
			Touch (words);
			break;
		case "slide":
			Slide (words.Skip (1).ToArray ());
			break;
		case "wait":
			float seconds;

			// The invariant culture makes "0.5" parse the same in any locale, and AllowThousands
			// reads "1,000" as 1000.
			if (words.Length < 2 || !float.TryParse (words [1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out seconds)) {
				EngineHost.Output ("wait <seconds>");
				return true;
			}

			EngineHost.Run (seconds);
			// Also ends the loop if the game asked to quit while the time ran.
			return !Application.HostQuitRequested;
		case "quit":
			return false;
		default:
			EngineHost.Output ("unknown command: " + words [0] + " (tap, type, slide, touch, wait, quit)");
			// Unknown commands, like usage errors, return without running any time.
			return true;
		}

		// Tap, type, touch and slide then run half a second, even when their control was not
		// found.
		EngineHost.Run (0.5f);
		return !Application.HostQuitRequested;
	}

	#endregion

	#region Commands

	private static void Tap (string path)
	{
		AutoSpriteControlBase control = FindControl (path);

		if (control != null) {
			control.SimulateTap ();
		}
	}

	private static void Type (string[] words)
	{
		// Tries the longest object path first: for [Menu, Name, John, Smith] it tries "Menu Name
		// John", then "Menu Name", and types "John Smith". Because i stops at 1, at least one word
		// is always left as text, so a single word gives no text field.
		for (int i = words.Length - 1; i > 0; i--) {
			GameObject go = GameObject.Find (string.Join (" ", words.Take (i)));

			if (go != null && go.GetComponent<UITextField> () != null) {
				go.GetComponent<UITextField> ().TypeText (string.Join (" ", words.Skip (i)));
				return;
			}
		}

		EngineHost.Output ("no text field at " + string.Join (" ", words));
	}

	private static void Slide (string[] words)
	{
		float value = 0f;
		// The last word must parse as a number and the words before it form the path, as in "slide
		// Options Volume 0.75". If the control found is not a UISlider, nothing happens and
		// nothing is printed.
		UISlider slider = words.Length > 1 && float.TryParse (words [words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? FindControl (string.Join (" ", words.Take (words.Length - 1))) as UISlider : null;

		if (slider != null) {
			slider.Slide (value);
		}
	}

	private static void Touch (string[] words)
	{
		int row, column;
		// Needs exactly four words, as in "touch EnemyBoard 2 7"; the board is found by the object
		// name in words[1].
		GameObject board = words.Length == 4 ? GameObject.Find (words [1]) : null;

		if (board == null || !int.TryParse (words [2], out row) || !int.TryParse (words [3], out column) || row < 0 || row > 5 || column < 0 || column > 8) {
			EngineHost.Output ("touch <PlayerBoard|EnemyBoard> <row 0-5> <column 0-8>");
			return;
		}

		SquareScript square = board.GetComponent<BoardScript> ().GetSquareAt (row, column);
		Vector3 screen = Camera.main.WorldToScreenPoint (square.transform.position);

		// A z of zero or less means the square is behind the camera; squares off screen are
		// refused instead of being clicked.
		if (screen.z <= 0 || screen.x < 0 || screen.y < 0 || screen.x > Screen.width || screen.y > Screen.height) {
			EngineHost.Output ("that square is not on screen");
			return;
		}

		// The press is held for two frames and then released without a further frame; the half
		// second that Execute runs afterwards processes the release.
		Input.HostSetMouse (screen, true);
		EngineHost.Frame ();
		EngineHost.Frame ();
		Input.HostSetMouse (screen, false);
	}

	private static AutoSpriteControlBase FindControl (string path)
	{
		GameObject go = GameObject.Find (path);
		// A missing object and an object with no control both return null, and both print the same
		// message.
		AutoSpriteControlBase control = go != null ? go.GetComponent<AutoSpriteControlBase> () : null;

		if (control == null) {
			EngineHost.Output ("no control shown at " + path);
		}

		return control;
	}

	#endregion
}
