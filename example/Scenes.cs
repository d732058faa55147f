/*
 * Builds each of the game's scenes in code when Host loads it, and counts every load in Loads.
 * Each builder first clears and then refills one shared table that maps a button name to its
 * actions. Program's tap, press and release commands go through Tap and Hold, which look a name up
 * in that table. A button answers only while its shown test holds at the moment of the call.
 * Helper methods create objects, images, texts, blank assets, planes, enemies and level sets with
 * fixed positions and values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code as the editor would lay them out, with blank sprites,
/// clips and textures. Each scene also lists its on-screen buttons and what tapping them calls.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One wired button. shown is tested on every use; tap is for a single tap, down and up for
	/// holding. Fire and Nitro have no tap, so they can only be pressed and released.
	/// </summary>
	class Button
	{
		public Func<bool> shown;
		public Action tap, down, up;
	}

	/// <summary>
	/// Shared by all scenes; every builder clears it first, so only the loaded scene's buttons
	/// answer. A second Wire with the same name replaces the first.
	/// </summary>
	static Dictionary<string, Button> buttons = new Dictionary<string, Button> ();
	/// <summary>
	/// The order matches the launchers in Plane and the index in WeaponController.CurrentWeapon.
	/// </summary>
	public static readonly string[] Weapons = { "gun", "missile", "bomb", "rocket" };
	// How many scenes have been loaded, a reload of the same scene too.
	public static int Loads;

	/// <summary>
	/// Must run before the first SceneManager.LoadScene, so that Host knows all four names.
	/// </summary>
	public static void Register ()
	{
		Add ("FlashScreen", FlashScreen);
		Add ("MainMenu", MainMenu);
		Add ("AttackLevelSelection", AttackLevelSelection);
		Add ("Attack", Attack);
	}

	static void Add (string scene, Action build)
	{
		// Loads is raised before the scene is built, on every load, including a reload of the
		// current scene.
		Host.Register (scene, () => {
			Loads++;
			build ();
		});
	}

	// Taps a button of the loaded scene; false when the scene shows no such button.
	public static bool Tap (string name)
	{
		Button b = Shown (name);
		// Fails when the scene has no such button, when it is not shown now, or when it only
		// supports holding. "tap Fire" is an example.
		if (b == null || b.tap == null)
			return false;
		b.tap ();
		return true;
	}

	// Holds a button down, or lets it go.
	public static bool Hold (string name, bool down)
	{
		Button b = Shown (name);
		if (b == null || b.down == null)
			return false;
		(down ? b.down : b.up) ();
		return true;
	}

	static Button Shown (string name)
	{
		Button b;
		// shown is evaluated now, not when the button was wired, so visibility follows the live
		// state of the object.
		return buttons.TryGetValue (name, out b) && b.shown () ? b : null;
	}

	static void Wire (string name, GameObject shown, Action tap, Action down = null, Action up = null)
	{
		// activeInHierarchy is false when the object or any of its parents is inactive.
		Wire (name, () => shown.activeInHierarchy, tap, down, up);
	}

	static void Wire (string name, Func<bool> shown, Action tap, Action down = null, Action up = null)
	{
		buttons [name] = new Button { shown = shown, tap = tap, down = down, up = up };
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. Activation
	/// comes last.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		go.SetActive (active);
		return go;
	}

	static Text MakeText (string name, bool enabled = true)
	{
		Text t = Make (name).AddComponent<Text> ();
		t.enabled = enabled;
		return t;
	}

	static Image MakeImage (string name, bool enabled = true, bool active = true)
	{
		// enabled false keeps the object active but leaves the image out of Screen. active false
		// makes the object inactive instead.
		Image i = Make (name, active: active).AddComponent<Image> ();
		i.enabled = enabled;
		return i;
	}

	static Sprite Blank (string name)
	{
		// The texture's name is the only thing that identifies the sprite in the printed snapshot.
		return Sprite.Create (new Texture2D (1, 1) { name = name }, new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f));
	}

	static AudioClip Clip (string name)
	{
		// 44100 samples at 44100 Hz make a clip one second long.
		return AudioClip.Create (name, 44100, 1, 44100, false);
	}

	static GameObject WithCamera (GameObject go, bool enabled)
	{
		go.AddComponent<Camera> ().enabled = enabled;
		return go;
	}

	static void FlashScreen ()
	{
		buttons.Clear ();
		var splash = Make ("FlashScreen").AddComponent<FlashScreenScript> ();
		Wire ("Tap", splash.gameObject, splash.Tap);
		GPA gpa = Make ("GPA").AddComponent<GPA> ();
		// GPA.ShowAd indexes this array, so ad number 0 is Ogury and ad number 1 is Leadbolt.
		gpa.Ads = new [] { AD.Ogury, AD.Leadbolt };
		gpa.isLog = true;
		gpa.LeadboltAppKey = "app-key";
		GameObject store = Make ("Store");
		store.AddComponent<SoomlaEvents> ().purchaseIDs = new [] { "no_ads", "coins_pack", "planes_pack" };
		// The store object stays across later scene loads; the other splash objects do not.
		UnityEngine.Object.DontDestroyOnLoad (store);
	}

	static void MainMenu ()
	{
		buttons.Clear ();
		var menu = Make ("MainMenu").AddComponent<MainMenu> ();
		string[] names = { "Fighter", "FighterF15", "ww2" };
		menu.Planes = new GameObject[3];
		menu.FrontCameras = new GameObject[3];
		menu.planeSettings = new Image[3];
		// The planes stand at x 0, 50 and 100. Each has a disabled front camera 2 up and 20 ahead,
		// and only plane 1's settings image is active.
		for (int i = 0; i < 3; i++) {
			menu.Planes [i] = Make (names [i], i * 50);
			menu.FrontCameras [i] = WithCamera (Make ("FrontCamera", 0, 2, 20, menu.Planes [i]), false);
			menu.planeSettings [i] = MakeImage ("Plane" + (i + 1) + "Settings", active: i == 0);
		}
		menu.FlightCamera = WithCamera (Make ("FlightCamera"), true);
		// The camera follows plane 1, so the plane line already appears in the menu.
		menu.FlightCamera.AddComponent<FlightView> ().Target = menu.Planes [0];
		menu.planePrices = new UnityEngine.UI.Button[2];
		for (int i = 0; i < 2; i++)
			menu.planePrices [i] = Make ("Plane" + (i + 2) + "Price", active: false).AddComponent<UnityEngine.UI.Button> ();
		Wire ("Plane2Price", menu.planePrices [0].gameObject, menu.btnPlane2Price);
		Wire ("Plane3Price", menu.planePrices [1].gameObject, menu.btnPlane3Price);
		MakeText ("RankText");
		Text currency = MakeText ("CurrencyText");
		Wire ("Currency", currency.gameObject, menu.myCurrencyBtn);
		Wire ("Play", Make ("Play"), menu.PlayButton);
		Wire ("Next", Make ("Next"), menu.NextButton);
		Wire ("Previous", Make ("Previous"), menu.PreviousButton);
		Wire ("Camera", Make ("Camera"), menu.SwitchCameras);
		Text adText = MakeText ("TestAd");
		TestGPA test = adText.gameObject.AddComponent<TestGPA> ();
		test.text = adText;
		Wire ("TestAd", adText.gameObject, test.onButtonClicked);
	}

	static void AttackLevelSelection ()
	{
		buttons.Clear ();
		var levels = Make ("AttackLevelSelection").AddComponent<AttackLevelScript> ();
		levels.btnEnabledImages = new [] { Blank ("NormalEnabled"), Blank ("HardEnabled") };
		levels.Audio = levels.gameObject.AddComponent<AudioSource> ();
		levels.Audio.clip = Clip ("Locked");
		MakeText ("RankText");
		MakeText ("CurrencyText");
		Wire ("FreePlay", MakeImage ("ButtonFree").gameObject, levels.FreePlay);
		Wire ("Easy", MakeImage ("ButtonEasy").gameObject, levels.Easy);
		// The button is named Normal here, but it calls levels.Medium.
		Wire ("Normal", MakeImage ("ButtonNormal").gameObject, levels.Medium);
		Wire ("Hard", MakeImage ("ButtonHard").gameObject, levels.Hard);
		Wire ("Back", MakeImage ("BackButton").gameObject, levels.BackBtn);
		// Loading is created enabled false and so does not appear in the snapshot.
		MakeImage ("Loading", false);
		// GameUI is added to an object named FlightCamera that has no Camera component.
		Make ("FlightCamera").AddComponent<GameUI> ();
	}

	static void Attack ()
	{
		buttons.Clear ();
		GameObject camera = WithCamera (Make ("FlightCamera"), true);
		GameManager game = camera.AddComponent<GameManager> ();
		GameUI ui = camera.AddComponent<GameUI> ();
		FlightView view = camera.AddComponent<FlightView> ();
		game.GamePlay = true;

		foreach (string text in new [] { "CurrencyText", "RankText", "Level", "Reward", "Reloading", "Height" })
			MakeText (text);
		// EnemyCount exists but is left out of the snapshot until it is enabled.
		MakeText ("EnemyCount", false);
		game.HealthBar = MakeImage ("HealthBar");
		game.HelperImage = MakeImage ("HelperImage");
		Image fill = MakeImage ("FireButtonReloading");
		foreach (string image in new [] { "HeightWarning", "MissionComplete", "NewMission", "Warning" })
			MakeImage (image, false);
		Image gameOver = MakeImage ("GameOver", false);
		Image pause = MakeImage ("PauseImage", false);
		foreach (string bar in new [] { "BottomBarGameOver", "BottomBarPause", "BottomBar" })
			Make (bar).AddComponent<Animation> ();
		GameObject objectives = Make ("Objectives");
		objectives.AddComponent<Animation> ();
		WithCamera (Make ("MiniMapCamera"), true);
		Make ("Hearts").AddComponent<AudioSource> ();
		Make ("Pointer");
		Make ("Compas");
		Make ("ShipsLevels");
		Make ("BaseLevels");

		// Only three weapons have fire buttons; the rocket is fired through a separate
		// RocketButton.
		game.Fires = new [] { Make ("GunButton"), Make ("MissileButton"), Make ("BombButton") };
		foreach (GameObject fire in game.Fires)
			fire.AddComponent<Image> ();
		game.fireButtonImages = new Sprite[6];
		// Indexes 0 to 2 get the selected sprites and 3 to 5 the plain ones. For example, i 4
		// gives Weapons[1] and "missile".
		for (int i = 0; i < 6; i++)
			game.fireButtonImages [i] = Blank (Weapons [i % 3] + (i < 3 ? "Selected" : ""));
		for (int i = 0; i < 10; i++)
			game.audioClips.Add (Clip ("Sound" + i));

		string[] names = { "Fighter", "FighterF15", "ww2" };
		// HP per plane is in the same order as the names: Fighter 150, FighterF15 200, ww2 300.
		int[] hp = { 150, 200, 300 };
		game.Planes = new GameObject[3];
		for (int i = 0; i < 3; i++)
			game.Planes [i] = Plane (names [i], hp [i]);
		// The camera starts on plane 1, which the plane line in Screen then follows.
		view.Target = game.Planes [0];

		// Each set returns its mission root and its ships; the level's name, zone tag and enemy
		// score come from the arguments.
		game.LevelsFreePLay = LevelSet ("FreePlay", "FreePlay1", 250);
		game.LevelsEasy = LevelSet ("Easy", "Easy1", 250);
		game.LevelsNormal = LevelSet ("Normal", "Normal1", 500);
		game.LevelsHard = LevelSet ("Hard", "Hard1", 1000);

		var scripted = Make ("AttackGamePlay").AddComponent<AttackGamePlayScript> ();
		GameObject level0 = Make ("Level0", active: false);
		// An active enemy 6000 ahead at height 300, worth 250 score. It stays unreachable while
		// Level0 is inactive.
		Enemy ("Level0Enemy", 0, 300, 6000, level0, 250, true);
		scripted.Levels = new [] { level0 };
		scripted.MissionStatements = new [] { MakeImage ("MissionStatement", active: false).gameObject };
		scripted.MissionComplete = MakeImage ("Level0Complete", active: false).gameObject;

		Wire ("Gun", game.Fires [0], game.GunButton);
		Wire ("Missile", game.Fires [1], game.MissileButton);
		Wire ("Bomb", game.Fires [2], game.BombButton);
		Wire ("Rocket", Make ("RocketButton"), game.RocketButton);
		Wire ("Stunt", Make ("StuntButton"), game.StuntCamera);
		// The objectives panel with its two buttons comes up once a mission zone is entered.
		Wire ("MissionPlay", () => game.currentBase, game.callLevelPlay);
		Wire ("MissionSkip", () => game.currentBase, game.callLevelSkip);
		Wire ("Pause", Make ("PauseButton"), ui.PauseBtn);
		Wire ("Resume", pause.gameObject, ui.ResumeButton);
		Wire ("MainMenu", pause.gameObject, ui.MainMenuButton);
		Wire ("Retry", gameOver.gameObject, ui.GameOverPlay);
		// Fire has no tap, only down and up; it is shown while the object of the reload fill image
		// is active.
		Wire ("Fire", fill.gameObject, null, game.FireButtonDown, game.FireButtonUp);
		Wire ("Nitro", Make ("NitroButton"), null, game.callNitrous, game.NitroUp);
	}

	static GameObject Plane (string name, int hp)
	{
		GameObject plane = Make (name);
		// The Player tag is what enemy weapons (TargetTag "Player") and AIController look for.
		plane.tag = "Player";
		plane.layer = 10;
		plane.AddComponent<SphereCollider> ().radius = 5;
		plane.AddComponent<PlayerController> ();
		plane.AddComponent<FlightSystem> ();
		WeaponController weapons = plane.AddComponent<WeaponController> ();
		// Per launcher: infinite ammo, ammo count, damage, range and reload. The gun does 5
		// damage, so an enemy with 50 HP needs 10 hits, while one missile of 50 kills it.
		weapons.WeaponLists = new [] {
			Launcher (plane, true, 0, 5, 1500, 0),
			Launcher (plane, false, 4, 50, 3000, 3),
			Launcher (plane, false, 2, 80, 1000, 4),
			Launcher (plane, false, 6, 30, 2000, 3)
		};
		plane.AddComponent<DamageManager> ().HP = hp;
		plane.AddComponent<RadarSystem> ().enabled = false;
		// Two stored positions, both at height 300 and 100 apart on z.
		plane.AddComponent<PlayerPositionScript> ().positions = new List<Vector3> { new Vector3 (0, 300, 0), new Vector3 (0, 300, -100) };
		Make ("weapon_minigun", 0, -1, 4, plane);
		Make ("RightCameraPosition", 12, 3, -6, plane);
		Make ("LeftCameraPosition", -12, 3, -6, plane);
		WithCamera (Make ("StuntCamera", 0, 0, 0, plane), false);
		Make ("JetEffect2", 0, 0, -5, plane).AddComponent<ParticleSystem> ();
		return plane;
	}

	static WeaponLauncher Launcher (GameObject plane, bool infinite, int ammo, int damage, float range, float reload)
	{
		WeaponLauncher launcher = plane.AddComponent<WeaponLauncher> ();
		launcher.InfinityAmmo = infinite;
		// Ammo starts full. The gun's 0 does not matter, since infinite launchers never check or
		// reduce Ammo.
		launcher.Ammo = launcher.AmmoMax = ammo;
		launcher.Damage = damage;
		launcher.Range = range;
		launcher.ReloadTime = reload;
		return launcher;
	}

	static void Enemy (string name, float x, float y, float z, GameObject parent, int score, bool active)
	{
		// Enemies of a level set are created inactive; Level0's enemy is created active.
		GameObject enemy = Make (name, x, y, z, parent, active);
		enemy.tag = "Enemy";
		enemy.AddComponent<SphereCollider> ().radius = 10;
		enemy.AddComponent<AIController> ();
		DamageManager damage = enemy.AddComponent<DamageManager> ();
		// 50 HP. Score is what GameManager.AddScore receives when DamageManager sees HP at 0 or
		// below.
		damage.HP = 50;
		damage.Score = score;
		WeaponController weapon = enemy.AddComponent<WeaponController> ();
		weapon.TargetTag = "Player";
		// One infinite launcher of 1 damage and 1000 range, aimed at objects tagged Player.
		weapon.WeaponLists = new [] { Launcher (enemy, true, 0, 1, 1000, 0) };
	}

	// A level set: the mission zone with its enemies, pickups, triggers and spawner, and a
	// patrolling ship; both switched off until GameManager picks the level.
	static GameObject[] LevelSet (string level, string zoneTag, int score)
	{
		// The root is inactive, so everything below it stays off until the root is activated.
		GameObject root = Make (level + "Level", active: false);
		Make ("Sphere", 0, 0, 6000, root).AddComponent<MeshRenderer> ();
		Make ("arrow", 0, 400, 6000, root).AddComponent<RotateArrow> ();
		GameObject zone = Make (level + "Zone", 0, 0, 6000, root);
		// zoneTag is passed in, for example "FreePlay1" or "Hard1".
		zone.tag = zoneTag;
		zone.AddComponent<LevelManager> ();
		Enemy ("Enemy1", -150, 300, 0, zone, score, false);
		Enemy ("Enemy2", 150, 300, 0, zone, score, false);
		Enemy ("Enemy3", 0, 400, 200, zone, score, false);
		Pickup ("Coin", 1500, root);
		Pickup ("Heart", 2000, root);
		GameObject warning = Make ("FlightWarning", 0, 300, 2500, root);
		warning.AddComponent<FlightWarningScript> ();
		Trigger (warning, 50);
		GameObject baseRange = Make ("BaseRange", 0, 0, 6000, root);
		baseRange.AddComponent<EnterInBase> ();
		// AARangeEntered gets the same 500-radius trigger collider that Trigger created on this
		// object.
		baseRange.AddComponent<AARangeEntered> ().Radius = Trigger (baseRange, 500);

		GameObject spawner = Make ("Spawner", 0, 0, 9000, root);
		// The tag is built from the level, for example "EasyBase".
		spawner.tag = level + "Base";
		Make ("Sphere", 0, 0, 0, spawner).AddComponent<MeshRenderer> ().enabled = false;
		InstantiateLevels spawn = spawner.AddComponent<InstantiateLevels> ();
		// FreePlay gets 2 prefabs; every other level gets 6.
		var prefabs = new GameObject[level == "FreePlay" ? 2 : 6];
		for (int i = 0; i < prefabs.Length; i++)
			prefabs [i] = Host.Prefab (Make (level + "Prefab" + i));
		var none = new GameObject[0];
		// Only the array for this set's own level is filled; the other three get the same empty
		// array.
		spawn.FreePlay = level == "FreePlay" ? prefabs : none;
		spawn.Easy = level == "Easy" ? prefabs : none;
		spawn.Normal = level == "Normal" ? prefabs : none;
		spawn.Hard = level == "Hard" ? prefabs : none;

		GameObject ships = Make (level + "Ships", active: false);
		// The ship moves at speed 20 toward three waypoints that sit in the same inactive ships
		// group.
		GameObject ship = Make ("Ship", 500, 0, 5000, ships);
		ship.AddComponent<NavMeshAgent> ().speed = 20;
		Patrol patrol = ship.AddComponent<Patrol> ();
		patrol.points = new [] {
			Make ("Waypoint1", 500, 0, 5200, ships).transform,
			Make ("Waypoint2", 700, 0, 5200, ships).transform,
			Make ("Waypoint3", 700, 0, 5000, ships).transform
		};
		return new [] { root, ships };
	}

	static void Pickup (string name, float z, GameObject parent)
	{
		// Pickups sit at height 300 on the z line toward the zone, at 1500 and 2000.
		GameObject pickup = Make (name, 0, 300, z, parent);
		CoinandHeartCollider collider = pickup.AddComponent<CoinandHeartCollider> ();
		collider.coinSound = Clip ("Coin");
		collider.healthSound = Clip ("Health");
		pickup.AddComponent<RotateArrow> ();
		Trigger (pickup, 20);
	}

	/// <summary>
	/// Returns the collider so callers can pass it on, as BaseRange does.
	/// </summary>
	static SphereCollider Trigger (GameObject go, float radius)
	{
		SphereCollider sphere = go.AddComponent<SphereCollider> ();
		sphere.isTrigger = true;
		sphere.radius = radius;
		return sphere;
	}
}
