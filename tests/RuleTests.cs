/*
 * Checks the game's rules by driving a fresh scene through the Play helpers, then setting fields,
 * statics and stored prefs directly and letting whole frames run before asserting on scene
 * objects, statics and UI text. Every test builds its scene first, because Play.Menu calls
 * Host.Reset, and only then changes statics such as ManaGer._itemFreeze. The tests share static
 * state, which is why the assembly turns off test parallelization.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void EnemiesComeInTypeOrderWithHealthByLevel ()
	{
		Scene s = Play.Level (2);
		Loaddatalv data = Loaddatalv.Instance;
		// The four type lists, concatenated, hold 5, 9, 4 and 2 entries. The test then replaces
		// them so the next spawns come from the two single entries only.
		Assert.Equal (new[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3 }, data.countemty1.Concat (data.countemty2).Concat (data.countemty3).Concat (data.countemty4));
		data.countemty1.Clear ();
		data.countemty2.Clear ();
		data.countemty2.Add (2);
		data.countemty3.Clear ();
		data.countemty3.Add (0);
		data.countemty4.Clear ();
		ManaGer._itemFreeze = true;
		// Freezing stops spawned enemies from moving while six seconds run.
		Play.Seconds (6);
		Emty[] e = s.managerScript._emtyinsceen.Select (g => g.GetComponent<Emty> ()).ToArray ();
		Assert.Equal (new[] { "Emty_fast(Clone)", "Emty_gun(Clone)", "Emty_gun(Clone)" }, e.Select (x => x.name));
		Assert.Equal (new[] { 200, 100, 100 }, e.Select (x => x.head));
		Assert.Equal (3, e [0].levelenamy);
		Assert.Equal (2, e [0].GetComponent<Animator> ().integers ["star"]);
	}

	[Fact]
	public void NoSpawnPointTwiceInARow ()
	{
		Scene s = Play.Level (1);
		ManaGer._itemFreeze = true;
		List<float> points = new List<float> ();
		for (int i = 0; i < 12; i++) {
			while (s.managerScript._emtyinsceen.Count == 0) {
				Host.Frame ();
			}
			points.Add (s.managerScript._emtyinsceen [0].transform.position.x);
			// The loop relies on this emptying _emtyinsceen, so the wait above takes a new spawn
			// rather than reading the same enemy again.
			s.managerScript.Itemdestroiallitem ();
		}
		// Zip without a selector pairs each point with the next one, so no point may repeat
		// immediately.
		Assert.All (points.Zip (points.Skip (1)), p => Assert.NotEqual (p.First, p.Second));
		Assert.Equal (3, points.Distinct ().Count ());
	}

	[Fact]
	public void HitsTakeFiveAndKillOnlyAtZero ()
	{
		Scene s = Play.Level (1);
		Emty e = Play.Enemy (s, 4, 3);
		e.head = 10;
		// Health 10 is expected to go 10, then 5, then 0 with the enemy still alive; only the
		// third hit, landing at zero, destroys it.
		for (int hit = 0; hit < 3; hit++) {
			Assert.True (e != null);
			Object.Instantiate (s.playermuving.bullet, e.transform.position, Quaternion.identity);
			Play.Seconds (0.1f);
		}
		// Unity's == reports a destroyed object as null, yet its head field can still be read.
		Assert.True (e == null);
		Assert.Equal (0, e.head);
	}

	[Fact]
	public void KillsScoreByEnemyTypeTimesLevel ()
	{
		Scene s = Play.Level (1, false);
		ManaGer._itemFreeze = true;
		ManaGer m = s.managerScript;
		float x = 1;
		foreach (GameObject prefab in new[] { m.emty1, m.emty2, m.emty3, m.emty4 }) {
			GameObject e = Object.Instantiate (prefab, new Vector3 (x++, 0.12f, 3), Quaternion.identity);
			e.GetComponent<Emty> ().head = 0;
			e.GetComponent<Emty> ().levelenamy = 2;
			Object.Instantiate (s.playermuving.bullet, e.transform.position, Quaternion.identity);
			Play.Seconds (0.1f);
		}
		// Each enemy is at level 2, so the expected parts 200, 400, 600 and 800 are 100, 200, 300
		// and 400 per type, doubled.
		Assert.Equal ((200 + 400 + 600 + 800).ToString (), s.uimanager.textscore.text);
	}

	[Fact]
	public void ShellsCancelEnemyShells ()
	{
		Scene s = Play.Level (1, false);
		Play.Seconds (1.6f);
		Play.ShellAtPlayer (s);
		// With speed 0 the enemy shell stays just ahead of the player until the player's own shell
		// meets it.
		Play.Named ("bull(Clone)").GetComponent<bull> ()._speed = 0;
		Play.Do (s, "fire 1");
		Play.Seconds (0.2f);
		Assert.Equal (0, Play.Count ("bull(Clone)"));
		Assert.True (Play.Named ("shell(Clone)").transform.Find ("impact").gameObject.activeSelf);
		Assert.False (s.playermuving.die);
	}

	[Fact]
	public void EnemyTypesDifferInSpeedAndFireRate ()
	{
		Scene s = Play.Level (1, false);
		ManaGer m = s.managerScript;
		Emty fast = Object.Instantiate (m.emty2, new Vector3 (3, 0.12f, 3), Quaternion.identity).GetComponent<Emty> ();
		Emty gun = Object.Instantiate (m.emty3, new Vector3 (1, 0.12f, 1), Quaternion.identity).GetComponent<Emty> ();
		Play.Seconds (0.5f);
		// The fast type is expected to move at speed 2 half a second after it appears.
		Assert.Equal (2, fast.rb2d.velocity.magnitude, 3);
		GameObject shell = Play.Named ("bull(Clone)");
		Vector3 at = shell.transform.position;
		Host.Frame ();
		// An enemy shell is expected to cover 0.2 in one frame.
		Assert.Equal (0.2f, Vector3.Distance (at, shell.transform.position), 3);
		Play.Seconds (1.5f);
		// After two seconds in all, four shells are expected to be in flight, which sets the gun
		// type's fire rate.
		Assert.Equal (4, Play.Count ("bull(Clone)"));
	}

	[Fact]
	public void EnemiesTurnWhenTheirSensorMeetsAWall ()
	{
		Scene s = Play.Level (1);
		Emty e = Play.Enemy (s, 3, 3);
		ManaGer._itemFreeze = false;
		Play.Seconds (0.2f);
		Vector3 before = e.rb2d.velocity;
		// A wall tile placed on the sensor's position is expected to turn the enemy without
		// stopping it.
		Object.Instantiate (s.managerScript._tille, e.transform.Find ("model/sensor").position, Quaternion.identity);
		Play.Seconds (0.1f);
		Assert.NotEqual (before, e.rb2d.velocity);
		Assert.NotEqual (Vector3.zero, e.rb2d.velocity);
	}

	[Fact]
	public void AnEnemyAheadStopsThePlayer ()
	{
		Scene s = Play.Level (1);
		// This spot is directly ahead of the player's start, so moving up runs into the enemy.
		Play.Enemy (s, 2.28f, 0.45f);
		Play.Seconds (1.5f);
		Play.Do (s, "up 25");
		Assert.True (GunPlayer.__stayemty);
		Assert.Equal (0, s.player.transform.position.z, 3);
	}

	[Fact]
	public void ProtectionIgnoresEnemyShells ()
	{
		Scene s = Play.Level (1, false);
		// Two seconds in, the shell is expected neither to kill the player nor to be spent.
		Play.Seconds (2);
		Play.ShellAtPlayer (s);
		Play.Seconds (0.5f);
		Assert.False (s.playermuving.die);
		Assert.True (Play.Named ("bull(Clone)").transform.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void StarStaysAtThreeButStillScores ()
	{
		Scene s = Play.Level (1, false);
		Playermuving._star = 3;
		Object.Instantiate (s.managerScript.allitem [5], s.player.transform.position, Quaternion.identity);
		Play.Seconds (0.1f);
		Assert.Equal (3, Playermuving._star);
		// Taking the star pickup at the maximum of 3 still scores 500.
		Assert.Equal ("500", s.uimanager.textscore.text);
		Assert.Equal (0, Play.Count ("item_star(Clone)"));
	}

	[Fact]
	public void BombOnTheLastEnemiesWinsTheLevel ()
	{
		Scene s = Play.Level (1);
		Play.Enemy (s, 4, 4);
		// Zeroing the remaining count makes the enemy the bomb removes the last one.
		ManaGer._countemty = 0;
		Object.Instantiate (s.managerScript.allitem [1], s.player.transform.position, Quaternion.identity);
		Play.Seconds (0.1f);
		Assert.Equal (0, ManaGer._countemty);
		Assert.True (s.uimanager.panelend.transform.Find ("win").gameObject.activeSelf);
		Assert.True (s.uimanager.getplayerdata);
	}

	[Fact]
	public void APickUpTakenAgainRestartsOnlyItsOwnTimer ()
	{
		Scene s = Play.Level (1, false);
		s.icons.Getitem ("time", 2);
		// The second pick-up at t=1 moves the end of the freeze from t=2 to t=3, so it still holds
		// at t=2.5 and has ended by t=3.5.
		Play.Seconds (1);
		s.icons.Getitem ("time", 2);
		Play.Seconds (1.5f);
		Assert.True (ManaGer._itemFreeze);
		Play.Seconds (1);
		Assert.False (ManaGer._itemFreeze);
		Assert.False (s.icons.getiyem.transform.Find ("time").GetChild (0).GetComponent<Image> ().enabled);
		Play.Seconds (3);
		s.icons.Getitem ("time", 40);
		s.icons.Getitem ("bv", 30);
		Play.Seconds (1);
		// Retaking bv at t=7.5 moves its end to t=37.5 but leaves time ending at t=46.5. Its
		// effect is therefore still on at t=37.3, and the freeze is off at t=46.7.
		s.icons.Getitem ("bv", 30);
		Play.Seconds (0.4f);
		Assert.True (ManaGer._itemFreeze && s.playermuving._neverdie);
		Assert.True (s.icons.getiyem.transform.Find ("bv").GetChild (0).GetComponent<Image> ().enabled);
		Play.Seconds (29.4f);
		Assert.True (s.playermuving._neverdie);
		Play.Seconds (9.4f);
		Assert.False (ManaGer._itemFreeze);
	}

	[Fact]
	public void BaseArmourTakenAfterItsIconRanOutLightsItAgain ()
	{
		Scene s = Play.Level (1, false);
		Object.Instantiate (s.managerScript.allitem [4], s.player.transform.position, Quaternion.identity);
		// Sixty-one seconds outlast the icon, so a second pick-up has to light it from the off
		// state.
		Play.Seconds (61);
		Assert.False (s.icons.getiyem.transform.Find ("upbost").GetChild (0).GetComponent<Image> ().enabled);
		Object.Instantiate (s.managerScript.allitem [4], s.player.transform.position, Quaternion.identity);
		Play.Seconds (0.1f);
		Assert.True (s.icons.getiyem.transform.Find ("upbost").GetChild (0).GetComponent<Image> ().enabled);
	}

	[Fact]
	public void LostMenuKeepsTheBestScore ()
	{
		Scene s = Play.Level (1, false);
		PlayerPrefs.SetInt ("hightscore", 900);
		UImanager.score = 500;
		Canvatword.Instance.ShowGame (s.player.transform, 300);
		s.uimanager.LostMenu (true);
		// A score of 500 is below the stored 900, so losing must not overwrite it.
		Assert.Equal (900, PlayerPrefs.GetInt ("hightscore"));
		Assert.True (s.uimanager.getplayerdata);
		Assert.False (ManaGer._isplay);
	}

	[Fact]
	public void ChaseViewSteersRelativeToTheHeading ()
	{
		Scene s = Play.Level (1, false);
		Play.Seconds (1.5f);
		Play.Do (s, "view");
		Play.Do (s, "up 10");
		Play.Do (s, "left 10");
		Transform model = s.player.transform.Find ("play3D");
		// In chase view, left turns the model from its current heading, here to 270 degrees.
		Assert.Equal (270, model.eulerAngles.y);
		float x = s.player.transform.position.x;
		Play.Do (s, "up 20");
		// Moving up at heading 270 is expected to take x down by more than 0.3.
		Assert.True (s.player.transform.position.x < x - 0.3f);
		Play.Do (s, "right 20");
		Assert.Equal (0, model.eulerAngles.y);
	}

	[Fact]
	public void AFailedProbeHidesThePromotion ()
	{
		// Play.Menu points the probe at the closed port by default, so the promotion must be
		// hidden within two seconds.
		Scene s = Play.Menu ();
		Play.Seconds (2);
		Assert.False (s.loaddatajson.showads.activeSelf);
	}
}
