using System;
using System.IO;
using Soomla;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game from a clean engine, empty PlayerPrefs and cleared script statics, with
// the host example's scenes, and reads the log that the scripts print.
public abstract class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter ();

	protected Game ()
	{
		Host.Reset ();
		AttackLevelScript.Level = null;
		MainMenu.SelectedPlane = 0;
		GPA.Instance = null;
		SoomlaInventory.goods = null;
		CameraFilterPack_Blur_Focus.ChangeSize = 0;
		AppTrackerAndroid.onModuleCachedEvent = AppTrackerAndroid.onModuleClosedEvent = AppTrackerAndroid.onModuleLoadedEvent = null;
		AppTrackerAndroid.onModuleFailedEvent = null;
		StoreEvents.OnMarketPurchaseStarted = StoreEvents.OnItemPurchaseStarted = null;
		StoreEvents.OnMarketPurchase = null;
		StoreEvents.OnItemPurchased = null;
		StoreEvents.OnUnexpectedErrorInStore = null;
		Scenes.Register ();
		Console.SetOut (Log);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	// The splash screen, loaded and started.
	protected static void Splash ()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene ("FlashScreen");
		Host.Frame ();
		Host.Frame ();
	}

	protected static void Menu ()
	{
		Splash ();
		Tap ("Tap");
		Host.Frame ();
	}

	// From the main menu with the given plane, into a round of the given level; a scripted level
	// takes the place of the tapped one before the round starts.
	protected static void Round (string level, int plane = 0, string scripted = null)
	{
		PlayerPrefs.SetInt ("Plane2Sold", 1);
		PlayerPrefs.SetInt ("Plane3Sold", 1);
		Menu ();
		for (int i = 0; i < plane; i++)
			Tap ("Next");
		Tap ("Play");
		Host.Frame ();
		Tap (level);
		if (scripted != null)
			AttackLevelScript.Level = scripted;
		Host.Frame ();
	}

	protected static void Tap (string button)
	{
		Assert.True (Scenes.Tap (button), "no button " + button);
		Host.Frame ();
	}

	protected static void Hold (string button, bool down)
	{
		Assert.True (Scenes.Hold (button, down));
		Host.Frame ();
	}

	protected static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string image)
	{
		GameObject go = GameObject.Find (image);
		return go && go.GetComponent<Image> ().enabled;
	}

	protected static GameManager Manager {
		get { return Find<GameManager> ("FlightCamera"); }
	}

	protected static GameObject Plane {
		get { return Manager.GetComponent<FlightView> ().Target; }
	}

	// Puts the chosen plane somewhere and lets a frame see it there.
	protected static void FlyTo (float x, float y, float z)
	{
		Plane.transform.position = new Vector3 (x, y, z);
		Host.Frame ();
	}

	protected int Count (string line)
	{
		return Log.ToString ().Split (line).Length - 1;
	}
}
