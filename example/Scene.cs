// Builds the game's scene in code, as the scene file would hold it: every object, child, component,
// tag, collider size and Inspector field that the scripts look up. Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Cell is the edge of one map tile and Tank the edge of a tank's colliders. Sensors are sized
	/// from Tank; for example, Tank + 0.04 = 0.40 and Tank + 0.2 = 0.56.
	/// </summary>
	public const float Cell = 0.24f, Tank = 0.36f;
	/// <summary>
	/// Game fills most of these fields. Tools fills only tools, brush and mapparent, leaving the
	/// rest null.
	/// </summary>
	public GameObject camera, rig, ui, player, manager, escape, promo, tools;
	public UImanager uimanager;
	public Playermuving playermuving;
	public ManaGer managerScript;
	public EscapeEvent escapeEvent;
	public Loaddatajson loaddatajson;
	public IAP iap;
	public LisderBoad leaderboard;
	public Alitic alitic;
	public UImanagerinput input;
	public Camfolow camfolow;
	public Showitemmanager icons;
	public runeditor brush;
	public GameObject mapparent;

	/// <summary>
	/// The position is set after SetParent with worldPositionStays false, so x, y and z are
	/// relative to the parent. Activation is set last, so an object asked to be inactive is built
	/// with all its settings already in place.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent != null) {
			g.transform.SetParent (parent.transform, false);
		}
		g.transform.localPosition = new Vector3 (x, y, z);
		g.SetActive (active);
		return g;
	}
	/// <summary>
	/// Size is the edge of a cube for a box, the diameter for a sphere (0.1 gives a radius of
	/// 0.05), and the side of a square for a 2D box. Other collider types keep their defaults.
	/// </summary>
	static T Box<T> (GameObject g, float size, bool trigger = false) where T : Collider
	{
		T c = g.AddComponent<T> ();
		c.isTrigger = trigger;
		if (c is BoxCollider) {
			((BoxCollider)(Collider)c).size = new Vector3 (size, size, size);
		} else if (c is SphereCollider) {
			((SphereCollider)(Collider)c).radius = size / 2;
		} else if (c is BoxCollider2D) {
			((BoxCollider2D)(Collider)c).size = new Vector2 (size, size);
		}
		return c;
	}
	/// <summary>A button with a normal child 0 and a pressed child 1.</summary>
	static GameObject Button (string name, GameObject parent)
	{
		// UImanager.UiMuving reaches these two children by index 0 and 1, so their order must not
		// change.
		GameObject b = Obj (name, parent);
		Obj ("normal", b);
		Obj ("pressed", b, active: false);
		return b;
	}
	static Text Label (string name, GameObject parent, string text = "")
	{
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}
	static GameObject Effect (string name)
	{
		// The Animator and DestroiEffcts are added before the object is handed to Host.Prefab,
		// whose result is what the fields receive.
		GameObject e = Obj (name);
		e.AddComponent<Animator> ();
		e.AddComponent<DestroiEffcts> ();
		return Host.Prefab (e);
	}
	static GameObject Tile (string name, string tag, float height)
	{
		GameObject t = Obj (name, tag: tag);
		// Untagged tiles, such as tree, get no colliders at all. Tagged tiles get a 3D box Cell
		// wide and height tall (water 3 × 0.24 = 0.72, wall 0.24) plus a 2D square.
		if (tag != "Untagged") {
			t.AddComponent<BoxCollider> ().size = new Vector3 (Cell, height, Cell);
			Box<BoxCollider2D> (t, Cell);
		}
		return Host.Prefab (t);
	}

	/// <summary>The game scene; the promotion addresses are settings of Loaddatajson.</summary>
	public static Scene Game (string urlcheck, string urlmoregame)
	{
		Scene s = new Scene ();
		// Camera rig: child 0 is the camera tagged MainCamera with its twelve sound children.
		s.rig = Obj ("CameraRig");
		s.camera = Obj ("Main Camera", s.rig, tag: "MainCamera");
		s.camera.AddComponent<Camera> ();
		// Makes twelve children: index 6 is named "tic" and the rest sound0 to sound11 with no
		// sound6. For example, i = 5 gives sound5, 6 gives tic and 7 gives sound7.
		for (int i = 0; i < 12; i++) {
			Obj (i == 6 ? "tic" : "sound" + i, s.camera).AddComponent<AudioSource> ();
		}
		s.rig.AddComponent<Animator> ().enabled = false;
		s.camfolow = s.rig.AddComponent<Camfolow> ();
		// All four camera points sit over the map centre at x 3, z 3; the overhead point is raised
		// to y 6.
		s.camfolow.tgaget2d = Obj ("point2d", null, 3, 6, 3).transform;
		s.camfolow.lockat2d = Obj ("lockat2d", null, 3, 0, 3).transform;
		s.camfolow.tagetpoain = Obj ("pointend", null, 3, 0, 3).transform;
		s.camfolow.tagetmove = Obj ("pointmove", null, 3, 0, 3).transform;

		// HUD
		s.ui = Obj ("UI");
		s.ui.AddComponent<Animator> ();
		s.uimanager = s.ui.AddComponent<UImanager> ();
		s.uimanager.textscore = Label ("score", s.ui, "0");
		s.uimanager.textlife = Label ("life", s.ui, "2");
		s.uimanager.iconemty = Obj ("iconemty", s.ui);
		// Twenty icons, so UImanager.Disnable can hide any index from 0 to 19.
		for (int i = 0; i < 20; i++) {
			Obj ("icon" + i, s.uimanager.iconemty);
		}
		s.uimanager.pad = Obj ("pad", s.ui);
		foreach (string b in new[] { "up", "down", "left", "right" }) {
			Button (b, s.uimanager.pad);
		}
		s.uimanager.panelend = Obj ("panelend", s.ui, active: false);
		Obj ("win", s.uimanager.panelend);
		Obj ("lose", s.uimanager.panelend);
		GameObject popups = Obj ("Canvatword");
		GameObject texts = Obj ("popups", popups);
		for (int i = 0; i < 3; i++) {
			Label ("popup" + i, texts);
		}
		popups.AddComponent<Canvatword> ();
		GameObject items = Obj ("Showitemmanager");
		s.icons = items.AddComponent<Showitemmanager> ();
		s.icons.getiyem = Obj ("items", items);
		// The "fill" image is made first so it is child 0, which Status checks. The star's count
		// label comes after it, at child 1.
		foreach (string name in new[] { "time", "add", "star", "upbost", "bv", "bom", "gun" }) {
			GameObject icon = Obj (name, s.icons.getiyem);
			Obj ("fill", icon).AddComponent<Image> ().enabled = false;
			if (name == "star") {
				Label ("count", icon, "0");
			}
		}

		// Player: children 0 play3D, 2 protection, 3 arrow and 7 undying are reached by index.
		s.player = Obj ("player", null, 2.281f, 0.12f, 0, "player");
		s.player.AddComponent<Rigidbody> ();
		s.player.AddComponent<Animator> ().enabled = false;
		Box<BoxCollider> (s.player, Tank);
		Box<BoxCollider2D> (s.player, Tank);
		GameObject model = Obj ("play3D", s.player);
		GameObject gun = Obj ("gun", model, 0, 0, 0.25f);
		GameObject turret = Obj ("turret", model);
		GameObject aim = Obj ("aim", model, 0, 0, 1);
		// "nap" fills child 1, keeping protect at 2, arrow at 3 and undying at 7. The order of
		// these Obj calls must not change.
		Obj ("nap", s.player);
		Obj ("protect", s.player, active: false);
		Obj ("arrow", s.player);
		GameObject sungmay = Obj ("sungmay", s.player);
		Box<BoxCollider2D> (Obj ("sensorcheck", s.player), Tank + 0.04f, true).gameObject.AddComponent<Checkmuving> ();
		Box<BoxCollider2D> (Obj ("sensorgun", s.player), Tank + 0.2f, true).gameObject.AddComponent<GunPlayer> ();
		Obj ("undying", s.player, active: false);
		// One shell prefab serves both the player's cannon and the machine gun. Its sphere is a
		// trigger.
		GameObject shell = Obj ("shell", tag: "Untagged");
		shell.AddComponent<Rigidbody> ();
		Box<SphereCollider> (shell, 0.1f, true);
		Obj ("model", shell);
		Obj ("impact", shell, active: false);
		Dansungmay dansungmay = shell.AddComponent<Dansungmay> ();
		dansungmay.bumenamy = Effect ("explosion");
		Host.Prefab (shell);
		s.playermuving = s.player.AddComponent<Playermuving> ();
		s.playermuving._speed = 1.2f;
		s.playermuving.bullet = shell;
		s.playermuving.sungfect = Effect ("flash");
		s.playermuving.px = gun;
		s.playermuving.Rotaygun = turret;
		s.playermuving.tagetlockat = aim.transform;
		s.playermuving.MakeEffctDie = Effect ("explosionplayer");
		s.playermuving._muvingtaget = Obj ("muvingtaget", null, 2.281f, 0.12f, 0);
		s.playermuving._showplayer = Obj ("showplayer");
		Obj ("intro", s.playermuving._showplayer, active: false);
		s.playermuving.make = Button ("fire", s.ui);
		// Machine gun: a range trigger; it looks away from its target, so its muzzle faces back.
		sungmay.AddComponent<Animator> ();
		// A trigger sphere of size 2.4, so the machine gun's range has a radius of 1.2.
		Box<SphereCollider> (sungmay, 2.4f, true);
		GunMay gunmay = sungmay.AddComponent<GunMay> ();
		gunmay.bulet = shell;
		gunmay.psitionbulet = Obj ("muzzle", sungmay, 0, 0, -0.2f).transform;
		gunmay.psitionbulet.localRotation = Quaternion.Euler (0, 180, 0);
		gunmay.nongsung = Obj ("barrel", sungmay);
		gunmay.hieuung = Obj ("flash", sungmay, active: false);
		gunmay.hieuungkhoi = Obj ("smoke", sungmay, active: false);
		gunmay.bulletsound = Obj ("sound", sungmay);
		gunmay.bulletsound.AddComponent<AudioSource> ().enabled = false;
		s.camfolow.taget = model.transform;
		s.camfolow.tgaget3d = aim.transform;

		// Manager: prefabs, spawn points on the top row, pick-ups and pools.
		s.manager = Obj ("ManaGer");
		ManaGer m = s.managerScript = s.manager.AddComponent<ManaGer> ();
		// The enemy shell's sphere is not a trigger, so bull.OnCollisionEnter can stop it on
		// contact. At 5 units a second, and removed after 2 seconds, it reaches about 10 units.
		GameObject bull = Obj ("bull", tag: "gunemty");
		bull.AddComponent<Rigidbody> ();
		Box<SphereCollider> (bull, 0.1f);
		Obj ("explosion", bull, active: false);
		Obj ("model", bull);
		bull.AddComponent<bull> ();
		bull.AddComponent<Danduoi> ();
		Host.Prefab (bull);
		// All four enemy types share the same enemy shell.
		m.emty1 = Enemy ("Emty", bull);
		m.emty2 = Enemy ("Emty_fast", bull);
		m.emty3 = Enemy ("Emty_gun", bull);
		m.emty4 = Enemy ("Emty_big", bull);
		// Three spawn points along the top row at z 5.88: the left edge, the centre and the right
		// edge.
		foreach (float x in new[] { 0.24f, 3.0f, 5.76f }) {
			m._creareemty.Add (Obj ("spawn", null, x, 0.12f, 5.88f).transform);
		}
		m._tille = Tile ("wall", "wall", Cell);
		m.iron = Tile ("iron", "iron", Cell);
		m.tree = Tile ("tree", "Untagged", Cell);
		m.water = Tile ("water", "water", 3 * Cell);
		// The seven pickups enter allitem in this order. Each has a 0.3 trigger box and a Bost.
		foreach (string tag in new[] { "item_undying", "item_dieall", "item_Freeze", "item_life", "item_upmybos", "item_star", "item_gun2" }) {
			GameObject item = Obj (tag, tag: tag);
			Box<BoxCollider> (item, 0.3f, true);
			Obj ("icon", item);
			item.AddComponent<Bost> ();
			m.allitem.Add (Host.Prefab (item));
		}
		m.makeeffct = Effect ("bomb");
		m.showads = Obj ("removeads", active: false);
		// Three inactive objects in each of the three pools.
		for (int i = 0; i < 3; i++) {
			m.bulletplayer.Add (Obj ("bulletplayer" + i, active: false));
			m.bulletemty.Add (Obj ("bulletemty" + i, active: false));
			m.getlisteffctgun.Add (Obj ("effctgun" + i, active: false));
		}
		// The map's edges stop tanks and shells.
		foreach (Vector3 edge in new[] { new Vector3 (-0.36f, 0, 3), new Vector3 (6.36f, 0, 3), new Vector3 (3, 0, -0.36f), new Vector3 (3, 0, 6.36f) }) {
			GameObject border = Obj ("border", null, edge.x, edge.y, edge.z, "die");
			border.AddComponent<BoxCollider> ().size = edge.x == 3 ? new Vector3 (7.2f, 1, Cell) : new Vector3 (Cell, 1, 7.2f);
		}
		GameObject boss = Obj ("Boss", tag: "die");
		Box<BoxCollider> (boss, 0.44f);
		Obj ("iron", boss, active: false);
		Obj ("wall", boss, active: false);
		// The boss prefab is registered with Host under the key "bos/Boss".
		Host.Register ("bos/Boss", Host.Prefab (boss));

		s.escape = Obj ("EscapeEvent");
		s.escapeEvent = s.escape.AddComponent<EscapeEvent> ();
		// The exit panel starts inactive; Status reads whether it is open.
		s.escapeEvent.panelshowexit = Obj ("panelexit", s.ui, active: false);
		s.promo = Obj ("Loaddatajson");
		s.loaddatajson = s.promo.AddComponent<Loaddatajson> ();
		s.loaddatajson.urlcheck = urlcheck;
		s.loaddatajson.urlmoregame = urlmoregame;
		// The promotion panel starts active, with the "name" label that Status prints.
		s.loaddatajson.showads = Obj ("panelpromo", s.ui);
		Label ("name", s.loaddatajson.showads);
		// Several service scripts share this one object.
		GameObject services = Obj ("Services");
		s.iap = services.AddComponent<IAP> ();
		s.leaderboard = services.AddComponent<LisderBoad> ();
		s.leaderboard.ldboad = dgdgdg.leaderboard_tank_1990_lb;
		s.alitic = services.AddComponent<Alitic> ();
		s.alitic.idalanitic = "UA-000000-1";
		s.input = services.AddComponent<UImanagerinput> ();
		services.AddComponent<Soundmanger> ();
		services.AddComponent<Loaddatalv> ();
		return s;
	}

	/// <summary>An enemy prefab: its model (child 0) faces its local x; the gun and the sensor sit ahead.</summary>
	static GameObject Enemy (string name, GameObject bull)
	{
		// The gun sits 0.3 ahead on the model's x and is turned 90 degrees about y, so its local z
		// points along the model's x. A shell moving along its own z from the gun's rotation
		// therefore travels forward.
		GameObject e = Obj (name, tag: "emty");
		e.AddComponent<Rigidbody> ();
		e.AddComponent<Animator> ();
		Box<BoxCollider> (e, Tank);
		Box<BoxCollider2D> (e, Tank);
		e.AddComponent<EdgeCollider2D> ();
		GameObject model = Obj ("model", e);
		GameObject gun = Obj ("gun", model, 0.3f, 0, 0);
		gun.transform.localRotation = Quaternion.Euler (0, 90, 0);
		// A trigger sensor 0.3 wide, placed 0.25 ahead of the model, carries GunEmty.
		Box<BoxCollider> (Obj ("sensor", model, 0.25f, 0, 0), 0.3f, true).gameObject.AddComponent<GunEmty> ();
		GameObject canvas = Obj ("Canvas", e, 0, 0.3f, 0);
		GameObject slider = Obj ("Slider", canvas);
		Obj ("Background", slider);
		// The health slider's fill is the blue Image under "Fill Area".
		Obj ("Fill", Obj ("Fill Area", slider)).AddComponent<Image> ().color = Color.blue;
		slider.AddComponent<Slider> ();
		Obj ("Imageitem", canvas, active: false);
		Emty emty = e.AddComponent<Emty> ();
		emty._gun = gun;
		emty._bull = bull;
		emty.Rotaygun = Obj ("turret", model);
		emty.tagetlockat = Obj ("aim", model, 1, 0, 0);
		return Host.Prefab (e);
	}

	/// <summary>The map tools: mapma builds data2; the runeditor brush paints with EditorGrid's snap.</summary>
	public static Scene Tools ()
	{
		Scene s = new Scene ();
		s.tools = Obj ("mapma");
		mapma map = s.tools.AddComponent<mapma> ();
		// The order is brick, iron, tree, water, matching Create1 to Create4 and the brush fields;
		// the title brush paints brick.
		GameObject[] tiles = { Brush ("brick"), Brush ("iron"), Brush ("tree"), Brush ("water") };
		map.Create1 = tiles [0];
		map.Create2 = tiles [1];
		map.Create3 = tiles [2];
		map.Create4 = tiles [3];
		GameObject b = Obj ("brush");
		// Only the x and y of the size are used by the sprite renderer.
		b.AddComponent<SpriteRenderer> ().size = new Vector3 (Cell, Cell, Cell);
		s.mapparent = Obj ("map");
		s.brush = b.AddComponent<runeditor> ();
		// Painted tiles go under the map object, which is the parent RunTools filters on.
		s.brush.parent = s.mapparent.transform;
		s.brush.title = tiles [0];
		s.brush.iron = tiles [1];
		s.brush.tree = tiles [2];
		s.brush.water = tiles [3];
		b.AddComponent<EditorGrid> ();
		return s;
	}
	static GameObject Brush (string name)
	{
		GameObject t = Obj (name);
		// Each tile's sprite carries the tile's name.
		t.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		return Host.Prefab (t);
	}
}
