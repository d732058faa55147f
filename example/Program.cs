using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game on the engine stand-in, loads the splash screen and plays the player's part
/// from commands typed one a line, printing what changed on the screen after each.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		SceneManager.LoadScene ("FlashScreen");
		Host.Frame ();
		// The engine shows a newly loaded scene only after its first frame.
		Host.Frame ();
		// The baseline snapshot; every later command prints only its difference from the snapshot
		// before it.
		List<string> screen = Screen ();
		screen.ForEach (Console.WriteLine);
		Console.WriteLine ("commands: tap NAME, press NAME, release NAME, key escape, steer H V, wait SECONDS, show, quit");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words [0] == "quit")
				break;
			string error;
			// Any scene load during the command raises Scenes.Loads, and the extra frame below
			// then lets the new scene show before the snapshot.
			int loads = Scenes.Loads;
			try {
				error = Run (words);
				if (error == null && Scenes.Loads != loads)
					Host.Frame ();
			} catch (Exception e) {
				// A thrown exception becomes an ordinary error line, so the loop goes on and the
				// screen is not re-read. For example, "wait abc" gives "FormatException: ..." from
				// float.Parse.
				error = e.GetType ().Name + ": " + e.Message;
			}
			if (error != null) {
				Console.WriteLine ("error: " + error);
				continue;
			}
			List<string> now = Screen ();
			// A changed value prints only its new line; the matching gone line is suppressed below
			// because the subject is unchanged.
			foreach (string shown in now)
				if (words [0] == "show" || !screen.Contains (shown))
					Console.WriteLine (shown);
			// Lines are matched by Key, so "text RankText: 1" changing to "text RankText: 2"
			// prints no gone line. "cash 100, rank 2" has the key "cash 100,", so a change in cash
			// does print a gone line.
			foreach (string gone in screen)
				if (words [0] != "show" && !now.Exists (shown => Key (shown) == Key (gone)))
					Console.WriteLine ("gone: " + gone);
			screen = now;
			if (Host.QuitCalled) {
				Console.WriteLine ("the game has quit");
				break;
			}
		}
	}

	// Carries out one command; returns an error, or null.
	static string Run (string[] words)
	{
		// A missing argument becomes "", which no button or key matches, so such commands report
		// an error.
		string arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "tap":
			if (!Scenes.Tap (arg))
				return "no button '" + arg + "' to tap in " + Host.Scene;
			break;
		case "press":
		case "release":
			if (!Scenes.Hold (arg, words [0] == "press"))
				return "no button '" + arg + "' to hold in " + Host.Scene;
			break;
		case "key":
			if (arg != "escape")
				return "unknown key '" + arg + "'";
			Host.Press (KeyCode.Escape);
			break;
		case "steer":
			if (words.Length < 3)
				return "steer takes two values";
			// The invariant culture makes "0.5" parse the same under any locale; bad input throws
			// and is reported by Main.
			Host.SetAxis ("Horizontal", float.Parse (words [1], CultureInfo.InvariantCulture));
			Host.SetAxis ("Vertical", float.Parse (words [2], CultureInfo.InvariantCulture));
			break;
		case "wait":
			// Returns early, so the single frame at the end of Run is not added on top of the
			// waited time.
			Host.Run (float.Parse (arg, CultureInfo.InvariantCulture));
			return null;
		case "show":
			return null;
		default:
			return "unknown command '" + words [0] + "'";
		}
		// Every other successful command advances exactly one frame, so its effect is visible in
		// the next snapshot.
		Host.Frame ();
		return null;
	}

	// A line's subject: its first two words.
	static string Key (string line)
	{
		string[] words = line.Split (' ');
		// Lines of one word have no second word, so the whole line is the key.
		return words.Length > 1 ? words [0] + " " + words [1] : line;
	}

	/// <summary>
	/// The snapshot follows a fixed order: scene, enabled texts, enabled images, buttons, enabled
	/// cameras, GUI labels, the plane and its weapon, then cash and rank.
	/// </summary>
	static List<string> Screen ()
	{
		var lines = new List<string> { "scene: " + Host.Scene };
		foreach (Text t in UnityEngine.Object.FindObjectsOfType (typeof(Text)))
			if (t.enabled)
				lines.Add ("text " + t.name + ": " + t.text);
		foreach (Image i in UnityEngine.Object.FindObjectsOfType (typeof(Image)))
			if (i.enabled)
				lines.Add ("image " + i.name + (i.sprite ? " " + i.sprite.name : "") + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString ("F2") : "")
				+ (i.rectTransform.localScale.x != 1 ? " width " + i.rectTransform.localScale.x.ToString ("F2") : ""));
		// Buttons are listed without a check on enabled, unlike texts, images and cameras.
		foreach (UnityEngine.UI.Button b in UnityEngine.Object.FindObjectsOfType (typeof(UnityEngine.UI.Button)))
			lines.Add ("button " + b.name);
		foreach (Camera c in UnityEngine.Object.FindObjectsOfType (typeof(Camera)))
			if (c.enabled)
				lines.Add ("camera " + c.name);
		foreach (string label in Host.Labels)
			lines.Add ("label: " + label);
		// The plane lines appear only in scenes that have a FlightCamera with a FlightView that
		// has a target.
		GameObject camera = GameObject.Find ("FlightCamera");
		FlightView view = camera ? camera.GetComponent<FlightView> () : null;
		if (view && view.Target) {
			Transform plane = view.Target.transform;
			DamageManager damage = plane.GetComponent<DamageManager> ();
			// Altitude is y times 10, cut to an integer; y 300 reads "3000 ft".
			lines.Add ("plane " + plane.name + " at " + plane.position + ", " + (int)(plane.position.y * 10) + " ft" + (damage ? ", HP " + damage.HP : ""));
			WeaponController weapons = plane.GetComponent<WeaponController> ();
			if (weapons) {
				WeaponLauncher w = weapons.WeaponLists [weapons.CurrentWeapon];
				// CurrentWeapon indexes both the launchers and Scenes.Weapons, which share one
				// order. Infinite weapons such as the gun show no ammo.
				lines.Add ("weapon " + Scenes.Weapons [weapons.CurrentWeapon] + (w.InfinityAmmo ? "" : " ammo " + w.Ammo + "/" + w.AmmoMax));
			}
		}
		lines.Add ("cash " + PlayerPrefs.GetInt ("cash") + ", rank " + PlayerPrefs.GetInt ("rank"));
		return lines;
	}
}
