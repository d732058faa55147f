using Soomla;
using Soomla.Store;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void SplashLoadsMainMenuAfterThreeSecondsOrAtOnceOnTap ()
	{
		Splash ();
		Host.Run (2.8f);
		Assert.Equal ("FlashScreen", Host.Scene);
		Host.Run (0.3f);
		Assert.Equal ("MainMenu", Host.Scene);

		Host.Reset ();
		Splash ();
		Tap ("Tap");
		Assert.Equal ("MainMenu", Host.Scene);
	}

	[Fact]
	public void MainMenuShowsRankAndCashAsksForAdZeroAndBackQuits ()
	{
		PlayerPrefs.SetInt ("rank", 3);
		PlayerPrefs.SetInt ("cash", 1200);
		Menu ();
		Host.Frame ();
		Assert.Equal ("3", Find<Text> ("RankText").text);
		Assert.Equal ("1200", Find<Text> ("CurrencyText").text);
		// Ad 0 is Ogury's, which finds none, so Leadbolt's cached interstitial stands in.
		Assert.True (Log.ToString ().IndexOf ("Ogury: onAdNotFound") < Log.ToString ().IndexOf ("LeadBolt: onModuleLoaded...:inapp"));
		Assert.False (Host.QuitCalled);
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.True (Host.QuitCalled);
	}

	[Fact]
	public void NextAndPreviousCycleThePlanesAndShowThePriceOfAnUnsoldOne ()
	{
		PlayerPrefs.SetInt ("Plane3Sold", 1);
		Menu ();
		MainMenu menu = Find<MainMenu> ("MainMenu");
		FlightView view = Find<FlightView> ("FlightCamera");
		int[] next = { 1, 2, 0 };
		foreach (int plane in next) {
			Tap ("Next");
			Assert.Same (menu.Planes [plane], view.Target);
			for (int i = 0; i < 3; i++)
				Assert.Equal (i == plane, menu.planeSettings [i].gameObject.activeSelf);
			Assert.Equal (plane == 1, menu.planePrices [0].gameObject.activeSelf);
			Assert.False (menu.planePrices [1].gameObject.activeSelf);
		}
		Tap ("Previous");
		Assert.Same (menu.Planes [2], view.Target);
		Tap ("Previous");
		Assert.Same (menu.Planes [1], view.Target);
		Assert.True (menu.planePrices [0].gameObject.activeSelf);
	}

	[Fact]
	public void BuyingAPlaneTakesItsPriceOnlyWithEnoughCash ()
	{
		PlayerPrefs.SetInt ("cash", 4999);
		Menu ();
		Tap ("Next");
		Tap ("Plane2Price");
		Assert.Equal (4999, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Plane2Sold"));

		PlayerPrefs.SetInt ("cash", 12500);
		Tap ("Plane2Price");
		Assert.Equal (7500, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Plane2Sold"));
		Assert.False (Scenes.Tap ("Plane2Price"));
		Tap ("Next");
		Tap ("Plane3Price");
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Plane3Sold"));
		Assert.Equal ("0", Find<Text> ("CurrencyText").text);
	}

	[Fact]
	public void PlayStartsWithTheFreeOrASoldPlaneOnly ()
	{
		Menu ();
		Tap ("Next");
		Tap ("Play");
		Assert.Equal ("MainMenu", Host.Scene);
		PlayerPrefs.SetInt ("Plane2Sold", 1);
		Tap ("Play");
		Assert.Equal ("AttackLevelSelection", Host.Scene);
		Assert.Equal (1, MainMenu.SelectedPlane);

		Host.Reset ();
		Menu ();
		Tap ("Play");
		Assert.Equal ("AttackLevelSelection", Host.Scene);
		Assert.Equal (0, MainMenu.SelectedPlane);
	}

	[Fact]
	public void CameraTogglesTheShownPlanesFrontCamera ()
	{
		Menu ();
		GameObject[] cameras = Find<MainMenu> ("MainMenu").FrontCameras;
		Tap ("Camera");
		Assert.True (cameras [0].GetComponent<Camera> ().enabled);
		Tap ("Camera");
		Assert.False (cameras [0].GetComponent<Camera> ().enabled);
		Tap ("Camera");
		Tap ("Next");
		Tap ("Camera");
		Assert.Equal (new [] { false, true, false }, System.Array.ConvertAll (cameras, c => c.GetComponent<Camera> ().enabled));
	}

	[Fact]
	public void EveryTenthTapOnTheCashAddsAThousand ()
	{
		Menu ();
		for (int i = 0; i < 9; i++)
			Tap ("Currency");
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Tap ("Currency");
		Assert.Equal (1000, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("1000", Find<Text> ("CurrencyText").text);
	}

	[Fact]
	public void LeadboltCachesWhenGpaWakesAndShowsOnlyWhatIsCached ()
	{
		Splash ();
		Assert.Equal (1, Count ("LeadBolt: cache intersitial ad called"));
		// The cached answer comes a frame later: until then nothing is shown.
		GPA.Instance.ShowAd (1);
		Host.Frame ();
		Assert.Equal (0, Count ("onModuleLoaded"));
		GPA.Instance.ShowAd (1);
		Host.Frame ();
		Assert.Equal (1, Count ("onModuleLoaded"));
		GPA.Instance.ShowAd (1);
		Host.Frame ();
		Assert.Equal (1, Count ("onModuleLoaded"));
	}

	[Fact]
	public void LeadboltStopsAskingAfterTwentyFailedCaches ()
	{
		Splash ();
		for (int i = 0; i < 19; i++)
			AppTrackerAndroid.onModuleFailedEvent ("inapp", "no fill", false);
		Assert.Equal (20, Count ("LeadBolt: cache intersitial ad called"));
		AppTrackerAndroid.onModuleFailedEvent ("inapp", "no fill", false);
		AppTrackerAndroid.onModuleFailedEvent ("inapp", "no fill", false);
		Assert.Equal (20, Count ("LeadBolt: cache intersitial ad called"));
	}

	[Fact]
	public void TestAdButtonCyclesThroughTheAdNumbers ()
	{
		Menu ();
		Host.Frame ();
		Text text = Find<Text> ("TestAd");
		Tap ("TestAd");
		Assert.Equal ("Ad Nunber: 0", text.text);
		Tap ("TestAd");
		Assert.Equal ("Ad Nunber: 1", text.text);
		Tap ("TestAd");
		Assert.Equal ("Ad Nunber: 0", text.text);
		// MainMenu's own ad 0, then the button's 0, 1, 0.
		Assert.Equal (3, Count ("GPA: show Ogury"));
		Assert.Equal (3, Count ("Ogury: onAdNotFound"));
		Assert.Equal (4, Count ("GPA: show Leadbolt"));
	}

	[Fact]
	public void StoreSellsOneLifetimeGoodPerPurchaseIdAndNothingUnasked ()
	{
		Splash ();
		string[] ids = Find<SoomlaEvents> ("Store").purchaseIDs;
		Assert.Equal (ids.Length, SoomlaInventory.goods.Length);
		for (int i = 0; i < ids.Length; i++) {
			Assert.IsType<LifetimeVG> (SoomlaInventory.goods [i]);
			Assert.Equal (ids [i], SoomlaInventory.goods [i].ItemId);
			Assert.Equal (0.99, ((PurchaseWithMarket)SoomlaInventory.goods [i].PurchaseType).MarketItem.Price);
		}
		Assert.Equal (1, Count ("Get Goods call !"));
		Tap ("Tap");
		Host.Run (1);
		Assert.Equal (0, Count ("Purchased Successfully"));
		StoreEvents.OnMarketPurchase (SoomlaInventory.goods [1], "receipt", new Dictionary<string, string> ());
		Assert.Equal (1, Count ("Test2 Purchased Successfully !"));
		Assert.Equal (1, Count ("OnMarketPurchase: " + ids [1]));
	}
}
