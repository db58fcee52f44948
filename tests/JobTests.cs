/*
 * Each test starts a scene through the Play or Host helpers (a level, the menu, or the map tools
 * after Host.Reset), advances game time with Play.Seconds or Host.Frame, and then checks scene
 * objects, static fields and PlayerPrefs. Several tests write shared statics such as
 * Playermuving._star, Playermuving._life, ManaGer._itemFreeze and UImanager.score directly to
 * reach a case quickly. The first test's assertions record the values that loading level 1 gives.
 * Play.Output captures console text, so checks on printed lines rest on Debug.Log writing to the
 * console.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, played through the example's scene.</summary>
public class JobTests
{
	/// <summary>
	/// Loading level 1 builds two walls for each '1' in the map file; a map with 12 ones gives 24
	/// wall clones. The player's first child stays hidden until 1.5 s have passed, and then the
	/// spawn protection and the play flag are both on.
	/// </summary>
	[Fact]
	public void LevelButtonBuildsTheMapAndResetsThePlayer ()
	{
		Scene s = Play.Level (1);
		// The count is read from the same file the level loads, so editing the map does not break
		// the test.
		int bricks = System.IO.File.ReadAllText (System.AppContext.BaseDirectory + "Resources/matrixmap1.txt").Count (c => c == '1');
		Assert.Equal (2 * bricks, Play.Count ("wall(Clone)"));
		Assert.Equal (Vector3.zero, Play.Named ("Boss(Clone)").transform.position);
		Assert.Equal ("2", s.uimanager.textlife.text);
		Assert.Equal (0, Playermuving._star);
		Assert.Equal (new Vector3 (2.281f, 0.12f, 0), s.player.transform.position);
		Assert.False (s.player.transform.GetChild (0).gameObject.activeSelf);
		Play.Seconds (1.5f);
		Assert.True (s.player.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (s.playermuving._neverdie);
		Assert.True (ManaGer._isplay);
	}

	[Fact]
	public void WavesKeepFourAliveAndCountDownOnTheHud ()
	{
		Scene s = Play.Level (1);
		// The freeze flag is set before the first spawn. The test only checks counts, the HUD
		// icons and each enemy's head value.
		ManaGer._itemFreeze = true;
		Play.Seconds (1.6f);
		// After the first spawn, HUD icon 19 has gone dark. After four spawns the counter reads 16
		// and icon 15 is still lit.
		Assert.Single (s.managerScript._emtyinsceen);
		Assert.False (s.uimanager.iconemty.transform.GetChild (19).gameObject.activeSelf);
		Play.Seconds (20);
		Assert.Equal (4, s.managerScript._emtyinsceen.Count);
		Assert.Equal (16, ManaGer._countemty);
		Assert.True (s.uimanager.iconemty.transform.GetChild (15).gameObject.activeSelf);
		Assert.All (s.managerScript._emtyinsceen, e => Assert.Equal (100, e.GetComponent<Emty> ().head));
	}

	/// <summary>
	/// An enemy placed by Play.Enemy starts at (3, 0.12, 3), as the later position check shows.
	/// Once the "time" item is taken, its position and the number of enemy shells must not grow
	/// over four seconds.
	/// </summary>
	[Fact]
	public void EnemiesDriveFireAndStopWhenFrozen ()
	{
		Scene s = Play.Level (1);
		Emty e = Play.Enemy (s, 3, 3);
		ManaGer._itemFreeze = false;
		e._haveitem = true;
		Play.Seconds (0.1f);
		Assert.True (e.transform.Find ("Canvas/Imageitem").gameObject.activeSelf);
		Play.Seconds (3);
		Assert.NotEqual (new Vector3 (3, 0.12f, 3), e.transform.position);
		Assert.True (Play.Count ("bull(Clone)") > 0);
		Assert.Equal (100, e.transform.Find ("Canvas/Slider").GetComponent<Slider> ().maxValue);
		s.icons.Getitem ("time", 40);
		// One frame lets the item take effect before the position and shell count are recorded.
		Host.Frame ();
		Vector3 at = e.transform.position;
		int shells = Play.Count ("bull(Clone)");
		Play.Seconds (4);
		Assert.Equal (at, e.transform.position);
		Assert.True (Play.Count ("bull(Clone)") <= shells);
	}

	/// <summary>
	/// Holding the up arrow for half a second lights the pad's up highlight, and releasing it
	/// clears the highlight.
	/// </summary>
	[Fact]
	public void ArrowKeysDriveSnapAndHighlightThePad ()
	{
		Scene s = Play.Level (1, false);
		Play.Seconds (1.5f);
		Host.Hold (KeyCode.UpArrow);
		Play.Seconds (0.5f);
		Assert.True (s.uimanager.pad.transform.Find ("up/pressed").gameObject.activeSelf);
		Host.Release (KeyCode.UpArrow);
		Play.Seconds (1);
		Assert.False (s.uimanager.pad.transform.Find ("up/pressed").gameObject.activeSelf);
		float z = s.player.transform.position.z;
		Assert.InRange (z, 0.5f, 0.7f);
		// The resting z must sit on the 0.12 grid to three decimals: 0.6 passes as 5 × 0.12, while
		// 0.55 rounds to 0.6 and fails.
		Assert.Equal (System.Math.Round (z / 0.12f) * 0.12f, z, 3);
		Play.Do (s, "down 60");
		Play.Do (s, "right 150");
		Assert.InRange (s.player.transform.position.x, 3.3f, 3.6f);
		// After the down and right commands, the player ends between x 3.3 and 3.6 with the moving
		// flag cleared.
		Assert.False (Checkmuving._muving);
	}

	/// <summary>
	/// Below full power only one player shell exists even after 15 fire commands, and it is gone a
	/// second later. Setting the power to 3 allows two at once.
	/// </summary>
	[Fact]
	public void CannonKeepsOneShellBelowFullPowerAndTwoAtFull ()
	{
		Scene s = Play.Level (1, false);
		Play.Seconds (1.5f);
		Play.Do (s, "fire 15");
		Assert.Equal (1, Play.Count ("shell(Clone)"));
		Play.Seconds (1);
		Assert.Equal (0, Play.Count ("shell(Clone)"));
		Play.Do (s, "fire 1");
		Assert.Equal (1, Play.Count ("shell(Clone)"));
		Play.Seconds (1);
		Playermuving._star = 3;
		Play.Do (s, "fire 15");
		Assert.Equal (2, Play.Count ("shell(Clone)"));
	}

	[Fact]
	public void MachineGunFiresTenShellsASecondAtTheEnemyInRange ()
	{
		Scene s = Play.Level (1);
		Play.Enemy (s, 2.28f, 1);
		Play.Seconds (0.2f);
		var shells = new System.Collections.Generic.HashSet<GameObject> ();
		// A shell that stays in the scene over many frames is counted once by the set. The range 9
		// to 11 allows one shell either side of ten.
		for (int i = 0; i < 50; i++) {
			Host.Frame ();
			shells.UnionWith (Host.Scene.Where (g => g.name == "shell(Clone)"));
		}
		Assert.InRange (shells.Count, 9, 11);
	}

	/// <summary>
	/// Head 5 lets one cannon shell take it to 0 and a second kill the enemy. Setting _countemty to
	/// 0 makes that kill end the level.
	/// </summary>
	[Fact]
	public void ShellsKillScoreDropAnItemAndWinTheLevel ()
	{
		Scene s = Play.Level (1);
		Emty e = Play.Enemy (s, 2.28f, 1.5f);
		Play.Seconds (1.5f);
		s.player.transform.Find ("sungmay").gameObject.SetActive (false);
		e.head = 5;
		e._haveitem = true;
		ManaGer._countemty = 0;
		Play.Do (s, "fire 1");
		Play.Seconds (0.5f);
		Assert.Equal (0, e.head);
		Play.Do (s, "fire 1");
		Play.Seconds (0.1f);
		// Once the enemy is destroyed, the reference compares equal to null.
		Assert.True (e == null);
		Assert.Equal (1, Play.Count ("explosion(Clone)"));
		Assert.Equal ("100", s.uimanager.textscore.text);
		// One kill gives 100 points, saved as the high score. The dropped item and a star rating
		// of 3 for level 1 follow.
		Assert.Equal (100, PlayerPrefs.GetInt ("hightscore"));
		Assert.Single (s.managerScript.listgameitem);
		Assert.True (s.uimanager.panelend.transform.Find ("win").gameObject.activeSelf);
		Assert.True (s.camfolow.amin.enabled);
		Assert.Equal (3, PlayerPrefs.GetInt ("starlv1"));
	}

	/// <summary>
	/// The seven-second wait outlasts the spawn protection, which the death test shows ending
	/// within 6.5 s of a respawn. A hit at power 2 drops the power to 1, and a hit at power 0
	/// kills.
	/// </summary>
	[Fact]
	public void EnemyShellKillsAtPowerZeroAndTakesAPowerLevelAbove ()
	{
		Scene s = Play.Level (1, false);
		Play.Seconds (7);
		Playermuving._star = 2;
		Play.ShellAtPlayer (s);
		Play.Seconds (0.5f);
		Assert.Equal (1, Playermuving._star);
		Assert.False (s.playermuving.die);
		Playermuving._star = 0;
		Play.ShellAtPlayer (s);
		Play.Seconds (0.5f);
		Assert.True (s.playermuving.die);
		Assert.False (s.player.transform.Find ("play3D").gameObject.activeSelf);
	}

	/// <summary>
	/// After Die the player is back after 2 s at the start position, one life down. Protection is
	/// on 1.5 s later and off within another 5 s. With no lives left, the lose panel shows and play
	/// stops.
	/// </summary>
	[Fact]
	public void DeathRespawnsWithALifeLessThenLosesWithNone ()
	{
		Scene s = Play.Level (1, false);
		Play.Seconds (7);
		s.playermuving.Die ();
		Assert.Equal (1, Play.Count ("explosionplayer(Clone)"));
		Play.Seconds (2);
		Assert.False (s.playermuving.die);
		Assert.Equal ("1", s.uimanager.textlife.text);
		Assert.Equal (new Vector3 (2.281f, 0.12f, 0), s.player.transform.position);
		Play.Seconds (1.5f);
		Assert.True (s.playermuving._neverdie);
		Play.Seconds (5);
		Assert.False (s.playermuving._neverdie);
		Playermuving._life = 0;
		s.playermuving.Die ();
		Play.Seconds (2.1f);
		Assert.True (s.uimanager.panelend.transform.Find ("lose").gameObject.activeSelf);
		Assert.False (ManaGer._isplay);
	}

	/// <summary>
	/// A second random item replaces the first one within a frame. Items left on the ground are
	/// gone after 20 s.
	/// </summary>
	[Fact]
	public void PickUpsTakeEffectScoreAndLightTheirIcons ()
	{
		Scene s = Play.Level (1);
		Play.Enemy (s, 5, 5);
		Play.Seconds (1.5f);
		s.managerScript.GetRandumItem ();
		GameObject first = s.managerScript.listgameitem [0];
		s.managerScript.GetRandumItem ();
		Host.Frame ();
		Assert.True (first == null);
		Assert.Single (s.managerScript.listgameitem);
		Play.Seconds (20);
		Assert.Empty (s.managerScript.listgameitem);
		ManaGer._itemFreeze = false;
		// The icon names must follow the order of allitem, because entry i is checked against
		// prefab i.
		string[] icons = { "bv", "bom", "time", "add", "upbost", "star", "gun" };
		for (int i = 0; i < 7; i++) {
			Object.Instantiate (s.managerScript.allitem [i], s.player.transform.position, Quaternion.identity);
			Play.Seconds (0.1f);
			Assert.True (s.icons.getiyem.transform.Find (icons [i]).GetChild (0).GetComponent<Image> ().enabled, icons [i]);
		}
		// Each of the seven pickups scores 500, so 3500 in all.
		Assert.Equal ((7 * 500).ToString (), s.uimanager.textscore.text);
		Assert.True (s.playermuving._neverdie);
		Assert.Empty (s.managerScript._emtyinsceen);
		Assert.True (ManaGer._itemFreeze);
		Assert.Equal ("3", s.uimanager.textlife.text);
		Assert.Equal (3, Playermuving._star);
		Assert.True (s.managerScript.bosst);
		Assert.All (new[] { "Emty(Clone)", "item_star(Clone)" }, n => Assert.Equal (0, Play.Count (n)));
	}

	/// <summary>
	/// Timeline from the coroutine start: the brick wall shows at 0.5 s, iron at 0.7 s, and iron
	/// alone at 1.7 s and still at 31.7 s. By 63.7 s the base object has been replaced by a new one
	/// without iron, and bosst is off.
	/// </summary>
	[Fact]
	public void BaseArmourBlinksHoldsAndTheBaseIsRebuilt ()
	{
		Scene s = Play.Level (1, false);
		GameObject boss = s.managerScript._bosinsceen;
		s.managerScript.StartCoroutine (s.managerScript.Delayshowboss ());
		Play.Seconds (0.5f);
		Assert.True (boss.transform.Find ("wall").gameObject.activeSelf);
		Assert.False (boss.transform.Find ("iron").gameObject.activeSelf);
		Play.Seconds (0.2f);
		Assert.True (boss.transform.Find ("iron").gameObject.activeSelf);
		Play.Seconds (1);
		Assert.True (boss.transform.Find ("iron").gameObject.activeSelf);
		Assert.False (boss.transform.Find ("wall").gameObject.activeSelf);
		Play.Seconds (30);
		Assert.True (boss.transform.Find ("iron").gameObject.activeSelf);
		Play.Seconds (32);
		Assert.True (boss == null);
		Assert.False (s.managerScript._bosinsceen.transform.Find ("iron").gameObject.activeSelf);
		Assert.False (s.managerScript.bosst);
	}

	/// <summary>
	/// Two popups, 300 and 200, add 500 to the score. Each appears above the player under a parent
	/// at the origin and is hidden within a second.
	/// </summary>
	[Fact]
	public void ScoreShowsPopupsAndTheRunningTotal ()
	{
		Scene s = Play.Level (1, false);
		Canvatword.Instance.ShowGame (s.player.transform, 300);
		Canvatword.Instance.ShowGame (s.player.transform, 200);
		Play.Seconds (0.2f);
		Transform popups = Play.Named ("popups").transform;
		Assert.Equal ("300", popups.GetChild (0).GetComponent<Text> ().text);
		Assert.True (popups.GetChild (1).gameObject.activeSelf);
		Assert.True (popups.GetChild (1).position.y > s.player.transform.position.y);
		Assert.Equal (Vector3.zero, popups.parent.position);
		Assert.Equal ("500", s.uimanager.textscore.text);
		Play.Seconds (1);
		Assert.False (popups.GetChild (1).gameObject.activeSelf);
	}

	/// <summary>
	/// A win (LostMenu true) carries lives, power and score into level 2. A loss (LostMenu false)
	/// followed by level 1 resets them to 2, 0 and 0.
	/// </summary>
	[Fact]
	public void AWinKeepsLivesAndPowerForTheNextLevelAndALossResets ()
	{
		Scene s = Play.Level (1, false);
		UImanager.score = 700;
		Playermuving._life = 4;
		Playermuving._star = 2;
		s.uimanager.LostMenu (true);
		Play.Do (s, "level 2");
		Assert.Equal ("4", s.uimanager.textlife.text);
		Assert.Equal (2, Playermuving._star);
		Assert.Equal ("700", s.uimanager.textscore.text);
		s.uimanager.LostMenu (false);
		Play.Do (s, "level 1");
		Assert.Equal ("2", s.uimanager.textlife.text);
		Assert.Equal (0, Playermuving._star);
		Assert.Equal ("0", s.uimanager.textscore.text);
	}

	/// <summary>
	/// The level opens in a top-down orthographic view with size 3.43. The view command moves the
	/// rig to the target plus (0, 2, -1), and a second view command returns it to the 2D target.
	/// </summary>
	[Fact]
	public void ViewButtonSwitchesToTheChaseViewAndBack ()
	{
		string start = Play.Output (() => Play.Menu ());
		Assert.Contains ("gameOver", start);
		Scene s = Play.Level (1, false);
		Camera cam = s.camera.GetComponent<Camera> ();
		Assert.True (cam.orthographic);
		Assert.Equal (3.43f, cam.orthographicSize);
		Assert.Equal (new Vector3 (90, 0, 0), s.rig.transform.eulerAngles);
		Play.Do (s, "view");
		Assert.Equal (Playermuving.Styleview.view3d, s.playermuving.getview);
		Play.Seconds (2);
		Assert.False (s.camfolow.Oncangeview);
		Assert.Equal (s.camfolow.taget.position + new Vector3 (0, 2, -1), s.rig.transform.position);
		Play.Do (s, "view");
		Play.Seconds (3);
		Assert.False (s.camfolow.Oncangeview);
		Assert.Equal (s.camfolow.tgaget2d.position, s.rig.transform.position);
		Assert.Equal (Playermuving.Styleview.vew2d, s.playermuving.getview);
	}

	/// <summary>
	/// The back key toggles the exit panel. After SetStyle(2), a back press adds the closelistmenu
	/// trigger and returns to the main menu style. In a level, back adds no trigger, so the count
	/// stays at 3.
	/// </summary>
	[Fact]
	public void BackKeyOpensAndClosesTheExitPanel ()
	{
		Scene s = Play.Menu ();
		Animator ui = s.ui.GetComponent<Animator> ();
		Play.Do (s, "back");
		Assert.True (s.escapeEvent.panelshowexit.activeSelf);
		Play.Do (s, "back");
		Assert.False (s.escapeEvent.panelshowexit.activeSelf);
		s.escapeEvent.SetStyle (2);
		Play.Do (s, "back");
		Assert.Equal (new[] { "exit", "closeexit", "closelistmenu" }, ui.triggers);
		Assert.Equal (EscapeEvent.StyleStay.onmanmenu, s.escapeEvent._onstyke);
		Play.Do (s, "level 1");
		Play.Do (s, "back");
		Assert.Equal (3, ui.triggers.Count);
	}

	/// <summary>
	/// Pressing the fire button shrinks it within 5 frames and restores full scale by frame 25,
	/// playing the sound on camera child 11 once. The rate command's link is printed, because
	/// OpenURL only logs the address.
	/// </summary>
	[Fact]
	public void ButtonPressShrinksAndRestoresItAndRatingOpensTheLink ()
	{
		Scene s = Play.Menu ();
		Transform fire = s.playermuving.make.transform;
		s.input.GetObject (fire.gameObject);
		Host.Frames (5);
		Assert.True (fire.localScale.x < 1);
		Host.Frames (20);
		Assert.Equal (Vector3.one, fire.localScale);
		Assert.Equal (1, s.camera.transform.GetChild (11).GetComponent<AudioSource> ().plays);
		Assert.Contains ("http://127.0.0.1/rate", Play.Output (() => Play.Do (s, "rate http://127.0.0.1/rate")));
	}

	/// <summary>
	/// The tools scene's tile listing starts with the tile count, then each tile's name and
	/// position to two decimals, for example iron at (0.72, 0.24, 0.00).
	/// </summary>
	[Fact]
	public void MapmaBuildsData2 ()
	{
		Host.Reset (1);
		Scene s = Scene.Tools ();
		Host.Frame ();
		string tiles = Program.Tiles (s, null);
		Assert.StartsWith ("12 brick(0.00, 0.00, 0.00)", tiles);
		Assert.Contains ("iron(0.72, 0.24, 0.00)", tiles);
		Assert.Contains ("water(1.68, 0.48, 0.00)", tiles);
	}

	/// <summary>
	/// With iron chosen, the brush shows the iron sprite but paints nothing until it moves. Moving
	/// to x 1 snaps it to 0.96 (2 × 0.48) and paints the cell it left, at 0.48.
	/// </summary>
	[Fact]
	public void BrushPaintsTheCellItLeavesOnTheSnappedGrid ()
	{
		Host.Reset (1);
		Scene s = Scene.Tools ();
		s.brush.transform.position = new Vector3 (0.48f, 0, 0);
		s.brush._iron = true;
		Host.Frame ();
		Assert.Equal ("iron", s.brush.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("0", Program.Tiles (s, s.mapparent.transform));
		s.brush.transform.position = new Vector3 (1, 0, 0);
		Host.Frame ();
		Assert.Equal (new Vector3 (0.96f, 0, 0), s.brush.transform.position);
		Assert.Equal ("1 iron(0.48, 0.00, 0.00)", Program.Tiles (s, s.mapparent.transform));
		s.brush.transform.position = new Vector3 (1.44f, 0.48f, 0);
		Host.Frame ();
		// After the diagonal move, the count is still one.
		Assert.StartsWith ("1 ", Program.Tiles (s, s.mapparent.transform));
		s.brush.transform.position = new Vector3 (1.44f, 0.96f, 0);
		Host.Frame ();
		Assert.EndsWith (" iron(1.44, 0.48, 0.00)", Program.Tiles (s, s.mapparent.transform));
	}

	/// <summary>
	/// Without payment the purchase changes nothing.
	/// </summary>
	[Fact]
	public void RemoveAdsIsUnpaidUntilTheTestPays ()
	{
		Scene s = Play.Level (1, false);
		Play.Do (s, "buy removeads");
		Assert.False (s.managerScript.showads.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("removeads"));
		// The flag is cleared in finally, so a throwing command cannot leave later tests paid.
		AndroidInAppPurchaseManager.Client.PaysForTests = true;
		try {
			Play.Do (s, "buy removeads");
		} finally {
			AndroidInAppPurchaseManager.Client.PaysForTests = false;
		}
		Assert.True (s.managerScript.showads.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("removeads"));
	}

	/// <summary>
	/// The test starts disconnected so that the first board command connects, submits 1234567 and
	/// shows it. The second board command disconnects, neither submitting nor showing, so the
	/// stored best score stays at 1234567.
	/// </summary>
	[Fact]
	public void LeaderboardConnectsSubmitsTheBestScoreAndShowsIt ()
	{
		Scene s = Play.Menu ();
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlayConnection.Instance.Disconnect ();
		}
		PlayerPrefs.SetInt ("hightscore", 1234567);
		string shown = Play.Output (() => Play.Do (s, "board"));
		Assert.Equal (GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		Assert.Equal (1234567, GooglePlayManager.Instance.GetBestScore (dgdgdg.leaderboard_tank_1990_lb));
		Assert.Contains ("1234567", shown);
		PlayerPrefs.SetInt ("hightscore", 2345678);
		string second = Play.Output (() => Play.Do (s, "board"));
		Assert.Equal (GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		Assert.DoesNotContain ("submit", second);
		Assert.DoesNotContain ("show leaderboard", second);
		Assert.Equal (1234567, GooglePlayManager.Instance.GetBestScore (dgdgdg.leaderboard_tank_1990_lb));
	}

	/// <summary>
	/// Loading the menu prints the tracking id and the opening event, and shows the plus button
	/// until the hideplus command.
	/// </summary>
	[Fact]
	public void AnalyticsSendsTheViewAndShowsThePlusButtonUntilHidden ()
	{
		Scene s = null;
		string sent = Play.Output (() => s = Play.Menu ());
		Assert.Contains ("UA-000000-1", sent);
		Assert.Contains ("Mở gane", sent);
		Assert.True (AN_PlusButton.Last.IsShown);
		Play.Do (s, "hideplus");
		Assert.False (AN_PlusButton.Last.IsShown);
	}

	[Fact]
	public void PromotionShowsAListedGameAndOpensItsLink ()
	{
		// The local Promo server is disposed at the end of the block. The menu fetches the listed
		// games from it, asks for the chosen game's icon, and the promo command prints that game's
		// link.
		using (Promo server = new Promo ()) {
			Scene s = Play.Menu (server.Url + "check", server.Url + "moregame.txt");
			Play.Seconds (1.1f);
			Assert.True (s.loaddatajson.showads.activeSelf);
			string name = s.loaddatajson.showads.transform.Find ("name").GetComponent<Text> ().text;
			Assert.Contains (name, new[] { "Alpha", "Beta" });
			Assert.Contains ("icon-" + name, server.Asked);
			Assert.Contains ("link-" + name, Play.Output (() => Play.Do (s, "promo")));
		}
	}

	/// <summary>
	/// Pools of three hand out entries in turn, so the fourth call wraps to index 0. The gun-effect
	/// pool starts at index 1 and leaves every entry active.
	/// </summary>
	[Fact]
	public void PoolsHandOutRoundRobin ()
	{
		Scene s = Play.Menu ();
		ManaGer m = s.managerScript;
		Assert.Equal (new[] { 0, 1, 2, 0 }, Enumerable.Range (0, 4).Select (i => m.bulletplayer.IndexOf (m.GetBulletPlayer ())));
		Assert.Equal (new[] { 0, 1, 2, 0 }, Enumerable.Range (0, 4).Select (i => m.bulletemty.IndexOf (m.GetBulletEmty ())));
		Assert.Equal (new[] { 1, 2, 0, 1 }, Enumerable.Range (0, 4).Select (i => m.getlisteffctgun.IndexOf (m.ShowEffctgun ())));
		Assert.All (m.getlisteffctgun, g => Assert.True (g.activeSelf));
	}

	/// <summary>
	/// DestroiBom hides the bomb effect at once, and camera shake followed by GetAnimation leaves
	/// the animator off.
	/// </summary>
	[Fact]
	public void EffectsHideThemselves ()
	{
		Scene s = Play.Level (1, false);
		GameObject bomb = Object.Instantiate (s.managerScript.makeeffct);
		bomb.GetComponent<DestroiEffcts> ().DestroiBom ();
		Assert.False (bomb.activeSelf);
		s.camfolow.VibrateCamera ();
		s.camfolow.GetAnimation ();
		Assert.False (s.camfolow.amin.enabled);
		Play.Seconds (7);
		Play.ShellAtPlayer (s);
		Play.Seconds (0.5f);
		Danduoi shell = Play.Named ("bull(Clone)").GetComponent<Danduoi> ();
		Assert.True (shell.transform.GetChild (0).gameObject.activeSelf);
		// Off runs after a zero delay, so one frame is enough before the shell is checked.
		shell.Invoke ("Off", 0);
		Host.Frame ();
		Assert.False (shell.gameObject.activeSelf);
	}
}
