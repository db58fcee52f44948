// The start: does the engine's part. Builds the scene, turns typed commands into what a player
// does (keys, buttons), runs the frames and prints one status line of the screen after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Printed once at start and again inside every unknown-command error, so it must list each
	/// word that Command's switch accepts.
	/// </summary>
	const string Help = "commands: level N | up|down|left|right F | fire F | back | wait F | view | buy SKU | board | promo | button NAME | rate URL | plus | hideplus | quit";

	/// <summary>
	/// Options are read first. A flag given as the last word, with no value after it, is skipped
	/// silently. With --tools the game scene is never built, and Main returns once the tools loop
	/// ends.
	/// </summary>
	public static int Main (string[] args)
	{
		int seed = 1;
		string check = "http://127.0.0.1:8765/check", list = "http://127.0.0.1:8765/moregame.txt";
		bool tools = false;
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--seed" && i + 1 < args.Length) {
				// int.Parse throws on a seed that is not a number, which ends the run before any
				// scene exists.
				seed = int.Parse (args [++i]);
			} else if (args [i] == "--promo-check" && i + 1 < args.Length) {
				check = args [++i];
			} else if (args [i] == "--promo-list" && i + 1 < args.Length) {
				list = args [++i];
			} else if (args [i] == "--tools") {
				tools = true;
			}
		}
		// The reset runs before either scene is built, so every object below is created after it.
		Host.Reset (seed);
		if (tools) {
			RunTools (Scene.Tools ());
			return 0;
		}
		Scene s = Scene.Game (check, list);
		// One frame runs before the first status line, so that line shows the scene after its
		// first frame.
		Host.Frame ();
		Console.WriteLine (Help);
		Console.WriteLine (Status (s));
		foreach (string[] w in Lines ()) {
			string error = Command (s, w);
			// Each command prints either its error text or the fresh status line, never both.
			Console.WriteLine (error ?? Status (s));
		}
		return 0;
	}

	/// <summary>The typed commands, split into words, up to quit.</summary>
	static IEnumerable<string[]> Lines ()
	{
		string line;
		// A null line means input has ended, which stops the sequence just as quit does. Blank
		// lines yield nothing, so Command always gets at least one word.
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length > 0 && w [0] == "quit") {
				yield break;
			}
			if (w.Length > 0) {
				yield return w;
			}
		}
	}

	/// <summary>
	/// Accepts only a non-negative integer as the second word; later words are ignored. For
	/// example, "wait 5 x" gives 5, while "wait -3" and "wait" fail.
	/// </summary>
	static bool Number (string[] w, out int n)
	{
		n = 0;
		return w.Length > 1 && int.TryParse (w [1], out n) && n >= 0;
	}

	/// <summary>Does what the player does for one command; null when done, else what was wrong.</summary>
	public static string Command (Scene s, string[] w)
	{
		int n;
		// Rejoins every word after the first with single spaces, so "button Play Again" looks for
		// "Play Again". It is null when there is no argument, which prints as nothing in the error
		// texts.
		string arg = w.Length > 1 ? string.Join (" ", w, 1, w.Length - 1) : null;
		switch (w [0]) {
		case "level":
			// A level counts only if the resource "matrixmap" plus its number loads; for example,
			// "level 3" needs matrixmap3.
			if (!Number (w, out n) || Resources.Load ("matrixmap" + n) == null) {
				return "no such level: " + arg;
			}
			s.escapeEvent.SetStyle (3);
			s.uimanager.PlayLevel (n);
			Host.Frame ();
			return null;
		case "up":
		case "down":
		case "left":
		case "right":
			if (!Number (w, out n)) {
				return "bad number of frames: " + arg;
			}
			KeyCode key = w [0] == "up" ? KeyCode.UpArrow : w [0] == "down" ? KeyCode.DownArrow : w [0] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow;
			// The key is held for n frames and then released. One more frame runs so the release
			// is handled before the status line. "up 0" still presses, releases and runs that one
			// frame.
			Host.Hold (key);
			Host.Frames (n);
			Host.Release (key);
			Host.Frame ();
			return null;
		case "fire":
			if (!Number (w, out n)) {
				return "bad number of frames: " + arg;
			}
			// The fire flag is set again before each of the n frames and cleared after them. With
			// n of 0, only the clearing call runs and no frame passes.
			for (int i = 0; i < n; i++) {
				s.playermuving.GetBullet (true);
				Host.Frame ();
			}
			s.playermuving.GetBullet (false);
			return null;
		case "back":
			// Escape is held for exactly one frame, then released with a second frame.
			Host.Hold (KeyCode.Escape);
			Host.Frame ();
			Host.Release (KeyCode.Escape);
			Host.Frame ();
			return null;
		case "wait":
			if (!Number (w, out n)) {
				return "bad number of frames: " + arg;
			}
			Host.Frames (n);
			return null;
		case "view":
			s.uimanager.ChangeView ();
			Host.Frame ();
			return null;
		case "buy":
			if (arg == null) {
				return "buy needs a SKU";
			}
			s.iap.purchase (arg);
			Host.Frame ();
			return null;
		case "board":
			s.leaderboard.Conennect ();
			Host.Frames (80);
			return null;
		case "promo":
			// No frame runs here, so the status line shows the promotion state right after the
			// call.
			s.loaddatajson.ClicAds ();
			return null;
		case "button":
			// The button is found by name anywhere under the UI object, then handed to the input
			// script as if it were pressed.
			GameObject b = arg == null ? null : Find (s.ui.transform, arg);
			if (b == null) {
				return "no such button: " + arg;
			}
			s.input.GetObject (b);
			Host.Frames (21);
			return null;
		case "rate":
			if (arg == null) {
				return "rate needs an address";
			}
			s.input.OpenRating (arg);
			return null;
		case "plus":
			// Clicks the most recently created plus button, which raises its ButtonClicked
			// handlers.
			AN_PlusButton.Last.Click ();
			return null;
		case "hideplus":
			s.alitic.UpHide ();
			return null;
		}
		return "unknown command: " + w [0] + " (" + Help + ")";
	}

	/// <summary>
	/// Depth-first search: each child's whole subtree is searched before its next sibling, and the
	/// first match wins. The parent itself is never compared.
	/// </summary>
	static GameObject Find (Transform parent, string name)
	{
		foreach (Transform t in parent) {
			if (t.name == name) {
				return t.gameObject;
			}
			GameObject found = Find (t, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	/// <summary>What the screen shows.</summary>
	public static string Status (Scene s)
	{
		List<string> lit = new List<string> ();
		// An icon counts as lit when the Image on its child 0 is enabled.
		foreach (Transform icon in s.icons.getiyem.transform) {
			if (icon.GetChild (0).GetComponent<Image> ().enabled) {
				lit.Add (icon.name);
			}
		}
		ManaGer m = s.managerScript;
		string pickup = "none";
		// Only the first entry of listgameitem is reported; an empty list or a null first entry
		// shows none.
		if (m.listgameitem.Count > 0 && m.listgameitem [0] != null) {
			pickup = m.listgameitem [0].tag + " at " + m.listgameitem [0].transform.position;
		}
		GameObject end = s.uimanager.panelend;
		// When the end panel is shown, it reads win if its "win" child is active and lose
		// otherwise.
		string panel = !end.activeSelf ? "none" : end.transform.FindChild ("win").gameObject.activeSelf ? "win" : "lose";
		string exit = s.escapeEvent.panelshowexit.activeSelf ? " | exit panel open" : "";
		GameObject promo = s.loaddatajson.showads;
		string promoted = promo.activeSelf ? promo.transform.FindChild ("name").GetComponent<Text> ().text : "hidden";
		// Item 12 has no separator before it because the exit text brings its own " | ".
		return string.Format (CultureInfo.InvariantCulture,
			"level {0} | score {1} | lives {2} | enemies to come {3}, alive {4} | player {5} power {6} | icons: {7} | pickup: {8} | panel: {9} | view: {10} | promo: {11}{12}",
			s.uimanager.select, s.uimanager.textscore.text, s.uimanager.textlife.text, ManaGer._countemty, m._emtyinsceen.Count,
			s.player.transform.position, Playermuving._star, lit.Count == 0 ? "none" : string.Join (",", lit), pickup, panel,
			s.camfolow.is2d ? "overhead" : "chase", promoted, exit);
	}

	static void RunTools (Scene s)
	{
		// One frame runs first, so the listing shows every clone in the scene, with no parent
		// filter, before any painting.
		Host.Frame ();
		Console.WriteLine ("mapma placed: " + Tiles (s, null));
		Console.WriteLine ("commands: brush tree|iron|water|title|none | move X Y | quit");
		foreach (string[] w in Lines ()) {
			float x, y;
			// The four flags are set so that at most one is true; "none" clears them all. Any
			// other brush name falls through to the unknown-command message.
			if (w [0] == "brush" && w.Length == 2 && Array.IndexOf (new[] { "tree", "iron", "water", "title", "none" }, w [1]) >= 0) {
				s.brush._tree = w [1] == "tree";
				s.brush._iron = w [1] == "iron";
				s.brush._water = w [1] == "water";
				s.brush._title = w [1] == "title";
			} else if (w [0] == "move" && w.Length == 3 && float.TryParse (w [1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse (w [2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
				s.brush.transform.position = new Vector3 (x, y, 0);
			} else {
				Console.WriteLine ("unknown command: " + string.Join (" ", w));
				// An unknown command skips the frame and the report.
				continue;
			}
			Host.Frame ();
			// Only clones parented to the map object count here, so mapma's own tiles are left
			// out.
			Console.WriteLine ("brush at " + s.brush.transform.position + " | painted: " + Tiles (s, s.mapparent.transform));
		}
	}

	/// <summary>The tiles placed: those under parent, or every clone in the scene.</summary>
	public static string Tiles (Scene s, Transform parent)
	{
		// The "(Clone)" suffix picks out instantiated objects. Each one is listed as its name
		// without the suffix followed by its position, after the count. With none, the result is
		// just "0".
		List<string> tiles = new List<string> ();
		foreach (GameObject g in Host.Scene) {
			if (g.name.EndsWith ("(Clone)") && (parent == null || g.transform.parent == parent)) {
				tiles.Add (g.name.Replace ("(Clone)", "") + g.transform.position);
			}
		}
		return tiles.Count + (tiles.Count == 0 ? "" : " " + string.Join (" ", tiles));
	}
}
