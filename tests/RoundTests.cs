/*
 * Plays whole rounds through the Game base class's helpers and checks the scene objects,
 * PlayerPrefs values and UI text that result. Round starts a round with a level, an optional plane
 * index and an optional third name. FlyTo moves the plane, Tap and Hold press buttons, and Host
 * steps frames and time. PlayerPrefs values such as rank and cash are written before a round
 * starts. Facts that play several rounds call Host.Reset between them. PlayMission and the
 * properties below read the current plane and scene each time they are used, so they stay correct
 * after a retry or a weapon switch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Game
{
	/// <summary>
	/// Indexed by the plane number given to Round, so the order must match game.Planes; the
	/// health-bar fact compares Plane.name against it.
	/// </summary>
	static readonly string[] PlaneNames = { "Fighter", "FighterF15", "ww2" };

	static WeaponLauncher Weapon {
		get {
			// Fetched on every read, so after a Tap that switches weapons this returns the
			// launcher now selected.
			WeaponController weapons = Plane.GetComponent<WeaponController> ();
			return weapons.WeaponLists [weapons.CurrentWeapon];
		}
	}

	static GameObject[] Enemies {
		// A new tag search on each read, so the count drops once destroyed enemies leave the
		// scene.
		get { return GameObject.FindGameObjectsWithTag ("Enemy"); }
	}

	// Into the Easy zone, short of the enemies' fire, with its mission played.
	static void PlayMission ()
	{
		FlyTo (0, 300, 4600);
		// One frame passes between reaching the zone and tapping MissionPlay.
		Host.Frame ();
		Tap ("MissionPlay");
	}

	[Fact]
	public void TheRoundStartsWithTheChosenPlaneAndLevel ()
	{
		PlayerPrefs.SetInt ("rank", 4);
		Round ("Normal", 2);
		GameManager game = Manager;
		// Maps each plane to activeSelf, so the expected array means plane 2 is the only active
		// one.
		Assert.Equal (new [] { false, false, true }, Array.ConvertAll (game.Planes, p => p.activeSelf));
		Assert.Same (game.Planes [2], Plane);
		// The GameUI's play field must be the very PlayerController on the chosen plane.
		Assert.Same (game.Planes [2].GetComponent<PlayerController> (), game.GetComponent<GameUI> ().play);
		Assert.All (game.LevelsNormal, level => Assert.True (level.activeSelf));
		Assert.All (game.LevelsEasy, level => Assert.False (level.activeSelf));
		Assert.Equal ("Normal", Find<Text> ("Level").text);

		// The second round in this fact is started from a reset host, with no plane index given.
		Host.Reset ();
		Round ("FreePlay");
		Assert.Equal ("FreePlay", Find<Text> ("Level").text);
		Assert.Equal ("0", Find<Text> ("Reward").text);
	}

	[Fact]
	public void PrefabCloneCopiesTheLevelUnderBasesAndShips ()
	{
		PlayerPrefs.SetInt ("rank", 8);
		Menu ();
		Tap ("Play");
		Host.Frame ();
		Tap ("Hard");
		// The flag is set after Hard is tapped and before the next frame. The level then appears
		// as "(Clone)" children under BaseLevels, while the scene's own LevelsHard[0] stays
		// inactive.
		Manager.PrefabClone = true;
		Host.Frame ();
		Assert.Equal ("Hard", Find<Text> ("Level").text);
		Assert.NotNull (GameObject.Find ("BaseLevels").transform.FindChild ("HardLevel(Clone)"));
		Assert.NotNull (GameObject.Find ("BaseLevels").transform.FindChild ("HardShips(Clone)"));
		Assert.False (Manager.LevelsHard [0].activeSelf);
	}

	[Fact]
	public void TheHelperImageShowsOnTheFirstTwoRoundsOnly ()
	{
		Round ("Easy");
		Assert.True (Manager.HelperImage.gameObject.activeSelf);
		Host.Run (3.1f);
		Assert.False (Manager.HelperImage.gameObject.activeSelf);
		// The first Retry starts the second round, which still shows the image; the second Retry
		// starts the third, which does not.
		foreach (bool shown in new [] { true, false }) {
			Tap ("Retry");
			Host.Frame ();
			Assert.Equal (shown, Manager.HelperImage.gameObject.activeSelf);
		}
	}

	[Fact]
	public void HeightShowsInFeetAndWarnsAtAThousandOrLess ()
	{
		Round ("Easy");
		Vector3 start = Plane.transform.position;
		Assert.Contains (Plane.GetComponent<PlayerPositionScript> ().positions, p => Vector3.Distance (p, start) < 4);
		// The text is the height times ten, cut to an int, followed by " ft". At y 100 that gives
		// 1000, where the warning starts; at 100.2 it gives 1002, and the warning is gone.
		Assert.Equal ((int)(Plane.transform.position.y * 10) + " ft", Find<Text> ("Height").text);
		Assert.False (Shown ("HeightWarning"));

		AudioSource sound = Find<AudioSource> ("Hearts");
		FlyTo (0, 100, 0);
		Assert.True (Shown ("HeightWarning"));
		Assert.Equal ("1000 ft", Find<Text> ("Height").text);
		Assert.True (sound.isPlaying);
		// The plane is pinned back at 100 before time passes, so the sound is seen to stop while
		// the plane is still at the boundary.
		Plane.transform.position = new Vector3 (0, 100, 0);
		Host.Run (1.1f);
		Assert.False (sound.isPlaying);
		FlyTo (0, 100.2f, 0);
		Assert.False (Shown ("HeightWarning"));
		FlyTo (0, 50, 0);
		Assert.True (sound.isPlaying);
	}

	[Fact]
	public void TheGunKeepsFiringWhileHeld ()
	{
		Round ("Easy");
		PlayMission ();
		Hold ("Fire", true);
		Host.Run (0.1f);
		Assert.Equal (3, Enemies.Length);
		// Only one of the two nearest enemies is hit; the third is out of range.
		int[] hp = Array.ConvertAll (Enemies, enemy => enemy.GetComponent<DamageManager> ().HP);
		// If every enemy starts at 50, like the unhit third, then 80 means the nearer pair lost 20
		// between them.
		Assert.Equal (80, hp [0] + hp [1]);
		Assert.Equal (50, hp [2]);
		Host.Run (2.5f);
		Hold ("Fire", false);
		Assert.Empty (Enemies);
	}

	[Fact]
	public void MissilesFireOnceAPressAndReloadAtZero ()
	{
		Round ("Easy");
		PlayMission ();
		Tap ("Missile");
		Image fill = Find<Image> ("FireButtonReloading");
		for (int shot = 1; shot <= 4; shot++) {
			Hold ("Fire", true);
			Host.Run (0.2f);
			Hold ("Fire", false);
			// Ammo counts down by one per press, from 4.
			Assert.Equal (4 - shot, Weapon.Ammo);
			// The fill is Ammo over 4: 0.75, 0.5 and 0.25 after shots one to three. At zero the
			// fill follows the reload instead, which is checked below.
			if (shot < 4)
				Assert.Equal ((4 - shot) / 4f, fill.fillAmount);
		}
		Host.Run (1.5f);
		Assert.InRange (Weapon.ReloadingProcess, 0.3f, 0.6f);
		// The fill is one minus the progress, floored to hundredths and compared to two places;
		// progress 0.456 gives floor(54.4)/100 = 0.54.
		Assert.Equal (Mathf.Floor ((1 - Weapon.ReloadingProcess) * 100) / 100, fill.fillAmount, 2);
		Host.Run (1.6f);
		Assert.Equal (4, Weapon.Ammo);
		Assert.Equal (1, fill.fillAmount);
	}

	[Fact]
	public void WeaponButtonsSwitchTheWeaponAndTheButtonSprites ()
	{
		Round ("Easy");
		GameManager game = Manager;
		Sprite[] sprites = game.fireButtonImages;
		// Reads the sprites of the fire buttons in the order of game.Fires.
		Func<Sprite[]> shown = () => Array.ConvertAll (game.Fires, f => f.GetComponent<Image> ().sprite);
		WeaponController weapons = Plane.GetComponent<WeaponController> ();
		Tap ("Missile");
		Assert.Equal (1, weapons.CurrentWeapon);
		// Slot 0 uses sprite 0 or 3, slot 1 uses 1 or 4, and slot 2 uses 2 or 5. The lower number
		// marks the selected weapon, so Missile shows 3, 1, 5.
		Assert.Equal (new [] { sprites [3], sprites [1], sprites [5] }, shown ());
		Tap ("Bomb");
		Assert.Equal (2, weapons.CurrentWeapon);
		Assert.Equal (new [] { sprites [3], sprites [4], sprites [2] }, shown ());
		Tap ("Rocket");
		Assert.Equal (3, weapons.CurrentWeapon);
		// Rocket, weapon 3, has no slot of its own, so all three buttons show their other sprites,
		// as they did after Bomb.
		Assert.Equal (new [] { sprites [3], sprites [4], sprites [2] }, shown ());
		Tap ("Gun");
		Assert.Equal (0, weapons.CurrentWeapon);
		Assert.Equal (new [] { sprites [0], sprites [4], sprites [5] }, shown ());
	}

	[Fact]
	public void NitroSpeedsUpWhileHeldAndTheBlurFadesAfter ()
	{
		Round ("Easy");
		Host.Frame ();
		float z = Plane.transform.position.z;
		Host.Frame ();
		// Cruise speed is the z distance covered in one frame.
		float cruise = Plane.transform.position.z - z;
		Hold ("Nitro", true);
		Host.Run (1);
		z = Plane.transform.position.z;
		Host.Frame ();
		Assert.True (Plane.transform.position.z - z > cruise * 1.5f);
		Assert.Equal (5, CameraFilterPack_Blur_Focus.ChangeSize);
		Hold ("Nitro", false);
		// On release the size drops by 0.1 at once, to 4.9, and by 0.1 again the next frame. After
		// two seconds it rests at 0.2.
		Assert.Equal (4.9f, CameraFilterPack_Blur_Focus.ChangeSize, 3);
		Host.Frame ();
		Assert.Equal (4.8f, CameraFilterPack_Blur_Focus.ChangeSize, 3);
		Host.Run (2);
		Assert.Equal (0.2f, CameraFilterPack_Blur_Focus.ChangeSize);
		z = Plane.transform.position.z;
		Host.Frame ();
		// Once nitro ends, the speed per frame is back to the cruise value, to two places.
		Assert.Equal (cruise, Plane.transform.position.z - z, 2);
	}

	[Fact]
	public void TheStuntCameraLooksAtTheChosenPlaneAndMovesAgainAfterFiveSeconds ()
	{
		Round ("Easy", 1);
		Transform plane = Plane.transform;
		Transform stunt = plane.FindChild ("StuntCamera");
		GameManager game = Manager;
		Tap ("Stunt");
		Assert.True (stunt.GetComponent<Camera> ().enabled);
		AtAnAnchorLookingAtTheGun (plane, stunt);
		// After five seconds the camera may move to the other anchor, but it must still be at an
		// anchor and facing the gun.
		Host.Run (5.1f);
		Assert.True (game.StuntCam);
		AtAnAnchorLookingAtTheGun (plane, stunt);
	}

	static void AtAnAnchorLookingAtTheGun (Transform plane, Transform stunt)
	{
		// The camera must be within 0.01 of either the right or the left anchor.
		Assert.True (Math.Min (Vector3.Distance (stunt.position, plane.FindChild ("RightCameraPosition").position),
			Vector3.Distance (stunt.position, plane.FindChild ("LeftCameraPosition").position)) < 0.01f);
		Vector3 toGun = plane.FindChild ("weapon_minigun").position - stunt.position;
		// Multiplying by one over the magnitude makes toGun a unit vector. Since forward is also a
		// unit vector, a gap under 0.01 means both point the same way.
		Assert.True (Vector3.Distance (stunt.forward, toGun * (1 / toGun.magnitude)) < 0.01f);
	}

	[Fact]
	public void TheHealthBarIsHpOverEachPlanesMaximum ()
	{
		int[] max = { 150, 200, 300 };
		for (int i = 0; i < 3; i++) {
			Host.Reset ();
			Round ("Easy", i);
			// Half of each maximum is exact (75, 100, 150), so the bar's x scale must be 0.5 for
			// every plane.
			Plane.GetComponent<DamageManager> ().HP = max [i] / 2;
			Host.Frame ();
			Assert.Equal (PlaneNames [i], Plane.name);
			Assert.Equal (0.5f, Manager.HealthBar.rectTransform.localScale.x);
		}
	}

	[Fact]
	public void AnEnemyThatTurnsRaisesTheAlertOnce ()
	{
		Round ("FreePlay", 0, "Level0");
		Host.Frame ();
		Assert.True (Find<Camera> ("MiniMapCamera").enabled);
		// An idle enemy later in the list does not call the alert off.
		GameObject idle = new GameObject ("IdleEnemy");
		idle.tag = "Enemy";
		idle.transform.position = new Vector3 (0, 0, -20000);
		idle.AddComponent<AIController> ();
		AudioSource sound = Find<AudioSource> ("Hearts");
		FlyTo (0, 300, 4600);
		Host.Frame ();
		// Entering the zone turns the radar on and the minimap off, and starts the alarm sound.
		Assert.True (Plane.GetComponent<RadarSystem> ().enabled);
		Assert.False (Find<Camera> ("MiniMapCamera").enabled);
		Assert.True (sound.isPlaying);
		Host.Frame ();
		Assert.Contains ("Level0Enemy", Host.Labels);
		Plane.transform.position = new Vector3 (0, 300, 4600);
		// With the plane held in place, the sound stops after 1.1 seconds and does not start
		// again; the minimap stays off.
		Host.Run (1.1f);
		Assert.False (sound.isPlaying);
		Assert.False (Find<Camera> ("MiniMapCamera").enabled);
		FlyTo (0, 300, 0);
		Host.Frame ();
		Assert.False (Plane.GetComponent<RadarSystem> ().enabled);
		Assert.True (Find<Camera> ("MiniMapCamera").enabled);
	}

	[Fact]
	public void TheMissionZoneRunsFromEntryToCompletion ()
	{
		Round ("Easy");
		FlyTo (0, 300, 4600);
		// Entering the Easy zone writes the reward and shows NewMission for about a second.
		Assert.Equal ("2250", Find<Text> ("Reward").text);
		Assert.True (Shown ("NewMission"));
		Host.Run (1.1f);
		Assert.False (Shown ("NewMission"));
		Tap ("MissionPlay");
		Host.Frame ();
		Assert.Equal (3, Enemies.Length);
		Assert.Equal ("Destroyed:0/3", Find<Text> ("EnemyCount").text);
		// The warning shows nearer the start, at 1800, only once the mission is playing.
		FlyTo (0, 300, 1800);
		Assert.True (Shown ("Warning"));
		FlyTo (0, 300, 4600);
		Assert.False (Shown ("Warning"));
		Enemies [0].GetComponent<DamageManager> ().HP = 0;
		Host.Frame ();
		// Two frames pass before the destroyed count moves from 0 to 1.
		Host.Frame ();
		Assert.Equal ("Destroyed:1/3", Find<Text> ("EnemyCount").text);
		// The log count is taken before completion, so exactly one more "show Leadbolt" line must
		// follow it.
		int ads = Count ("GPA: show Leadbolt");
		foreach (GameObject enemy in Enemies)
			enemy.GetComponent<DamageManager> ().HP = 0;
		Host.Frame ();
		Host.Frame ();
		Assert.True (Shown ("MissionComplete"));
		Assert.Equal (ads + 1, Count ("GPA: show Leadbolt"));
		// The zone's Sphere is hidden once the mission is complete and comes back when the plane
		// leaves.
		GameObject sphere = GameObject.Find ("EasyLevel").transform.FindChild ("Sphere").gameObject;
		Assert.False (sphere.activeSelf);
		// Left and entered again, the zone's mission can be played and completed once more.
		FlyTo (0, 300, 0);
		Assert.True (sphere.activeSelf);
		FlyTo (0, 300, 4600);
		Tap ("MissionPlay");
		Host.Frame ();
		Assert.False (sphere.activeSelf);
	}

	[Fact]
	public void SkipAndLeavingResetTheZone ()
	{
		Round ("Easy");
		PlayMission ();
		Assert.False (GameObject.Find ("EasyLevel").transform.FindChild ("arrow").gameObject.activeSelf);
		// Played, left and entered again, the mission waits for Play once more.
		FlyTo (0, 300, 0);
		FlyTo (0, 300, 4600);
		// The mission was played and the zone then left and entered again, so the Warning at 1800
		// stays hidden until Play is tapped again.
		FlyTo (0, 300, 1800);
		Assert.False (Shown ("Warning"));
		PlayMission ();
		Tap ("MissionSkip");
		FlyTo (0, 300, 1800);
		Assert.False (Shown ("Warning"));
		FlyTo (0, 300, 0);
		// Skipping the mission and leaving unloads the level, brings back the arrow and minimap,
		// and hides the enemy counter.
		Assert.False (Manager.LevelLoaded);
		Assert.True (GameObject.Find ("EasyLevel").transform.FindChild ("arrow").gameObject.activeSelf);
		Assert.True (Find<Camera> ("MiniMapCamera").enabled);
		Assert.False (Find<Text> ("EnemyCount").enabled);
		// Clearing the reward text first proves that entering the zone again writes 2250 anew.
		Find<Text> ("Reward").text = "";
		FlyTo (0, 300, 4600);
		Assert.Equal ("2250", Find<Text> ("Reward").text);
	}

	[Fact]
	public void AKillPaysTheEnemysScoreAndRanksRiseOnMultiplesOfFiveThousand ()
	{
		PlayerPrefs.SetInt ("cash", 4750);
		Round ("Easy");
		PlayMission ();
		Enemies [0].GetComponent<DamageManager> ().HP = 0;
		Host.Frame ();
		// 4750 plus one kill gives 5000, so the enemy paid 250, and reaching the first multiple of
		// 5000 sets rank 1.
		Assert.Equal (5000, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("rank"));
		Assert.Equal ("5000", Find<Text> ("CurrencyText").text);
		Host.Frame ();
		Assert.Equal (2, Enemies.Length);

		GameManager game = Manager;
		// 5000 plus 250 gives 5250, which reaches no new multiple, so the rank stays at 1.
		game.AddScore (250);
		Assert.Equal (1, PlayerPrefs.GetInt ("rank"));
		// Easy stops at rank 4, Normal at 8, Hard goes on; FreePlay pays nothing.
		string[] levels = { "Easy", "Normal", "Hard", "FreePlay" };
		int[] ranks = { 4, 8, 20, 3 };
		int[] after = { 4, 8, 21, 3 };
		for (int i = 0; i < levels.Length; i++) {
			AttackLevelScript.Level = levels [i];
			PlayerPrefs.SetInt ("cash", 9000);
			PlayerPrefs.SetInt ("rank", ranks [i]);
			game.AddScore (1000);
			// 9000 plus 1000 reaches 10000. Easy at 4 and Normal at 8 stay put, Hard goes from 20
			// to 21, and FreePlay changes neither cash nor rank.
			Assert.Equal (levels [i] == "FreePlay" ? 9000 : 10000, PlayerPrefs.GetInt ("cash"));
			Assert.Equal (after [i], PlayerPrefs.GetInt ("rank"));
		}
		AttackLevelScript.Level = "Normal";
		PlayerPrefs.SetInt ("rank", 7);
		// From 7, Normal may still rise to its cap of 8.
		game.AddScore (1000);
		Assert.Equal (8, PlayerPrefs.GetInt ("rank"));
	}

	[Fact]
	public void TheCoinPaysFiftyAndComesBackAfterAMinute ()
	{
		Round ("Easy");
		GameObject coin = GameObject.Find ("Coin");
		FlyTo (0, 300, 1490);
		Assert.Equal (50, PlayerPrefs.GetInt ("cash"));
		Assert.False (coin.activeSelf);
		Host.Run (59);
		// GameObject.Find returns only active objects, so the inactive coin is not found.
		Assert.Null (GameObject.Find ("Coin"));
		Host.Run (1.1f);
		// Unity's == reports the old coin as destroyed, and a new active "Coin" has taken its
		// place.
		Assert.True (coin == null);
		Assert.NotNull (GameObject.Find ("Coin"));
	}

	[Fact]
	public void TheHeartHealsEachPlaneBelowItsCapOnly ()
	{
		int[] max = { 150, 200, 300 }, heal = { 20, 25, 30 };
		for (int i = 0; i < 3; i++) {
			Host.Reset ();
			Round ("Easy", i);
			DamageManager damage = Plane.GetComponent<DamageManager> ();
			damage.HP = max [i] - 1;
			FlyTo (0, 300, 1990);
			// The heal is added even past the maximum: plane 0 goes from 149 to 169.
			Assert.Equal (max [i] - 1 + heal [i], damage.HP);
			Assert.Null (GameObject.Find ("Heart"));
			Host.Run (60.1f);
			FlyTo (0, 300, 1990);
			// A minute later the plane, now above its cap, is healed no further, and no Heart is
			// found.
			Assert.Equal (max [i] - 1 + heal [i], damage.HP);
			Assert.Null (GameObject.Find ("Heart"));
		}
	}

	[Fact]
	public void PauseStopsTimeAQuarterSecondLaterAndResumeStartsIt ()
	{
		Round ("Easy");
		Tap ("Pause");
		Assert.True (Shown ("PauseImage"));
		// Right after the tap, time still runs; it stops only after about a quarter second.
		Assert.Equal (1, Time.timeScale);
		Host.Run (0.3f);
		Assert.Equal (0, Time.timeScale);
		Vector3 paused = Plane.transform.position;
		Host.Run (1);
		Assert.Equal (paused, Plane.transform.position);
		Tap ("Resume");
		Assert.False (Shown ("PauseImage"));
		// Right after Resume, the plane has moved on from its paused position.
		Assert.NotEqual (paused, Plane.transform.position);
		// Resumed within the quarter second, the game does not stop after all.
		Tap ("Pause");
		Tap ("Resume");
		Host.Run (0.3f);
		Assert.Equal (1, Time.timeScale);
		// Escape opens the pause as the button does; leaving for the main menu sets the time scale
		// back to 1.
		Host.Press (KeyCode.Escape);
		Host.Run (0.4f);
		Assert.True (Shown ("PauseImage"));
		Assert.Equal (0, Time.timeScale);
		Tap ("MainMenu");
		Assert.Equal ("MainMenu", Host.Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EnemyFireEndsTheRoundAndRetryStartsAnother ()
	{
		Round ("FreePlay", 0, "Level0");
		Host.Frame ();
		// The player steers until the round ends.
		Host.SetAxis ("Horizontal", 1);
		Host.Run (1);
		// One second of full right steering turns the heading to between 40 and 50 degrees.
		Assert.InRange (Plane.transform.eulerAngles.y, 40, 50);
		Host.SetAxis ("Horizontal", 0);
		Plane.transform.eulerAngles = Vector3.zero;
		// With 3 HP, a moment inside the enemy's fire at 5500 ends the round.
		Plane.GetComponent<DamageManager> ().HP = 3;
		FlyTo (0, 300, 5500);
		Host.Run (0.2f);
		Assert.True (Shown ("GameOver"));
		Assert.False (Plane.GetComponent<PlayerController> ().Active);
		float heading = Plane.transform.eulerAngles.y;
		Host.SetAxis ("Horizontal", 1);
		Host.Run (1);
		// Once the controller is inactive, steering no longer changes the heading.
		Assert.Equal (heading, Plane.transform.eulerAngles.y);
		// The enemy fires on, but not at a plane with no HP left.
		Host.Run (3);
		Assert.Equal (0, Plane.GetComponent<DamageManager> ().HP);
		Tap ("Retry");
		Host.Frame ();
		Assert.Equal ("Attack", Host.Scene);
		Assert.False (Shown ("GameOver"));
		// The retried round starts with plane 0's full 150 HP.
		Assert.Equal (150, Plane.GetComponent<DamageManager> ().HP);
	}

	[Fact]
	public void TheSpawnerCopiesAPrefabForItsTagAndRemovesItWhenLeft ()
	{
		Round ("Easy");
		Transform spawner = GameObject.Find ("Spawner").transform;
		FlyTo (0, 300, 4500);
		Host.Frame ();
		// Inside the zone the spawner holds two children: its Sphere and one copied base.
		Assert.Equal (2, spawner.childCount);
		string copy = "";
		// This keeps the last child's name, so the copy must come after the Sphere.
		foreach (Transform child in spawner)
			copy = child.name;
		Assert.Contains (copy, new [] { "Level0Base", "Level1Base", "Level2Base" });
		Assert.False (spawner.FindChild ("Sphere").GetComponent<MeshRenderer> ().enabled);
		FlyTo (0, 300, 0);
		Host.Frame ();
		// Leaving removes the copy and shows the Sphere again.
		Assert.Equal (1, spawner.childCount);
		Assert.True (spawner.FindChild ("Sphere").GetComponent<MeshRenderer> ().enabled);
	}

	[Fact]
	public void TheScriptedMissionShowsItsStatementThenCompletes ()
	{
		Round ("FreePlay", 0, "Level0");
		Host.Frame ();
		GameObject statement = GameObject.Find ("MissionStatement");
		Assert.True (statement.activeSelf);
		Host.Run (2.1f);
		Assert.False (statement.activeSelf);
		// Find sees only active objects, so the completion object must be absent or inactive until
		// the enemy falls.
		Assert.Null (GameObject.Find ("Level0Complete"));
		GameObject.Find ("Level0Enemy").GetComponent<DamageManager> ().HP = 0;
		Host.Frame ();
		Host.Frame ();
		Assert.NotNull (GameObject.Find ("Level0Complete"));
	}

	[Fact]
	public void TheShipPatrolsItsWaypointsInALoop ()
	{
		Round ("Easy");
		Patrol patrol = GameObject.Find ("Ship").GetComponent<Patrol> ();
		NavMeshAgent agent = patrol.GetComponent<NavMeshAgent> ();
		foreach (int point in new [] { 0, 1, 2, 0 }) {
			// Visiting 0, 1, 2 and then 0 again shows the route wrapping back to the start.
			Assert.Equal (patrol.points [point].position, agent.destination);
			// Each wait is the remaining distance over the speed, plus 0.2 seconds of slack; 100
			// units at 20 gives 5.2 seconds.
			float seconds = agent.remainingDistance / agent.speed;
			Host.Run (seconds + 0.2f);
		}
	}

	[Fact]
	public void TriggersLogThePlayerAndPlayer2AndTheCoinIgnoresOthers ()
	{
		Round ("Easy");
		FlyTo (0, 300, 2490);
		Assert.Equal (1, Count ("ShowingWarning......."));
		GameObject other = new GameObject ("Player2Plane");
		other.tag = "Player2";
		other.AddComponent<SphereCollider> ();
		other.transform.position = GameObject.Find ("BaseRange").transform.position;
		Host.Frame ();
		// Moving the Player2 object out of BaseRange must log exactly one exit line with its name.
		other.transform.position = new Vector3 (0, 0, 0);
		Host.Frame ();
		Assert.Equal (1, Count ("Error: Exit: Player2Plane"));
		other.transform.position = GameObject.Find ("Coin").transform.position;
		Host.Frame ();
		// On the coin, the Player2 object leaves the coin active and the cash at 0.
		Assert.True (GameObject.Find ("Coin"));
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
	}
}
