/*
 * Drives the menu, loading, vehicle and level selection, settings and store scenes by taps. It
 * checks the scene reached, the prefs written, and what the host prints for ads, share and billing
 * requests. Each Start writes a new file holding only the prefs given, so a later Start in the
 * same test does not carry earlier ones. Scene names compare exactly, so Levelselection and
 * LEVELSELECTION, and store and Store, count as different scenes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuAsksForTheAdWritesDefaultsTweensButtonsInAndPlayGoesToVehicleSelection()
	{
		Start("Menu");
		Do("wait 0.1");
		Assert.True(Printed("[ads] ad asked for MENU"));
		// With no prefs given, the menu writes these defaults itself.
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.gplusclicked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Gun2unlocked));
		// A tap at a screen point rather than on a named object leaves the menu in place.
		Do("wait 3.5", "tap 640 700", "wait 1.2");
		Assert.Equal("Menu", Scene);
		// After the buttons tween in, tap sits at x 0.1 and spans 64 pixels, checked to 2 and 0
		// decimals.
		Assert.Equal(0.1f, Find("tap").transform.position.x, 2);
		Assert.Equal(64, Find("tap").guiTexture.GetScreenRect().width, 0);
		Do("tap tap", "wait 1.2");
		Assert.Equal("Loading", Scene);
		Do("wait 1.1");
		Assert.Equal("Levelselection", Scene);
	}

	[Fact]
	public void MenuStoreSettingsAndMoreGamesButtons()
	{
		// Start turns spaces into tabs, so this pref reaches the prefs file as LevelsUnlocked, int
		// and 4 in three tab-separated fields.
		Start("Menu", "LevelsUnlocked int 4");
		Do("wait 3.5", "tap moregames");
		Assert.True(Printed("[ads] more games asked for"));
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Do("tap store", "wait 1.2");
		Assert.Equal("store", Scene);
		Start("Menu");
		Do("wait 3.5", "tap settings", "wait 1.2");
		Assert.Equal("settings", Scene);
	}

	[Fact]
	public void LoadingTurnsTheWheelThenOpensTheTargetScene()
	{
		Start("Menu");
		Do("wait 3.5", "tap tap", "wait 1.2");
		// The text of the first drawn entry starting with loadingwheel is compared 0.3 seconds
		// later to show that the wheel changed.
		string first = GUI.drawn.Find(d => d.text.StartsWith("loadingwheel")).text;
		Do("wait 0.3");
		Assert.NotEqual(first, GUI.drawn.Find(d => d.text.StartsWith("loadingwheel")).text);
		Assert.Equal("Loading", Scene);
		// Loading is reached 1.2 seconds after the tap and Levelselection about 0.8 seconds after
		// that.
		Do("wait 0.8");
		Assert.Equal("Levelselection", Scene);
	}

	[Fact]
	public void PickingAnUnlockedVehicleGoesOnToLevelSelectionAndALockedOneDoesNothing()
	{
		Start("Levelselection");
		Do("wait 0.1");
		Assert.True(Find("lock3").activeSelf);
		Assert.True(Find("complete3").activeSelf);
		Do("tap bus3", "wait 0.5");
		Assert.Equal("Levelselection", Scene);
		// A locked vehicle selects nothing, so selectedbike is still null.
		Assert.Null(selectedBikeData.selectedbike);
		Do("tap bus1", "wait 1.2");
		Assert.Equal("Bus1", selectedBikeData.selectedbike);
		Assert.Equal("LEVELSELECTION", Scene);
	}

	[Fact]
	public void ProgressUnlocksVehiclesThreeToFive()
	{
		// With six levels unlocked, lock3 is gone while lock5 stays, and Gun4unlocked is saved as
		// true while Gun5unlocked is not.
		Start("Levelselection", "LevelsUnlocked int 6");
		Do("wait 0.1");
		Assert.Null(Find("lock3"));
		Assert.Null(Find("complete6"));
		Assert.NotNull(Find("lock5"));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Gun4unlocked));
		Assert.NotEqual("true", PlayerPrefs.GetString(gameEnum.Gun5unlocked));
		Do("tap bus5", "wait 0.5");
		Assert.Equal("Levelselection", Scene);
		Do("tap bus4", "wait 0.2");
		Assert.Equal("Bus4", selectedBikeData.selectedbike);
	}

	[Fact]
	public void NextAndPreviousSlideTheVehicleRow()
	{
		Start("Levelselection");
		Do("wait 0.1", "tap nextarrow", "wait 0.6");
		// Each step slides Bikes by 4 units: nextarrow and nxt move it left, and prev and
		// prevarrow move it back.
		Assert.Equal(-4, Find("Bikes").transform.position.x, 2);
		Do("tap nxt", "wait 0.3");
		Assert.Equal(-8, Find("Bikes").transform.position.x, 2);
		Do("tap prev", "wait 0.3");
		Assert.Equal(-4, Find("Bikes").transform.position.x, 2);
		Do("tap prevarrow", "wait 0.6");
		Assert.Equal(0, Find("Bikes").transform.position.x, 2);
	}

	[Fact]
	public void VehicleSelectionStoreShareAndHomeButtons()
	{
		// The pref key here is literally false, set to the string false.
		Start("Levelselection", "false string false");
		Do("wait 0.1", "tap fbshare");
		Assert.True(Printed("[share] share asked for"));
		Do("tap store", "wait 0.1");
		Assert.Equal("Store", Scene);
		Start("Levelselection");
		Do("wait 0.1", "tap home", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LevelButtonsOpenTheirLevelsAndTheRestDoNothing()
	{
		Start("LEVELSELECTION");
		// With no prefs given, LEVEL 7 leaves the scene unchanged while LEVEL 3 opens level3.
		Do("wait 0.1", "tap LEVEL 7", "wait 0.1");
		Assert.Equal("LEVELSELECTION", Scene);
		Do("tap LEVEL 3", "wait 0.1");
		Assert.Equal("level3", Scene);
	}

	[Fact]
	public void SettingsHomeShareAndMoreGames()
	{
		Start("settings");
		Do("wait 3", "tap fb", "tap mgames");
		Assert.True(Printed("[share] share asked for"));
		Assert.True(Printed("[ads] more games asked for"));
		Do("tap home", "wait 1.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void StoreLockAsksBillingWhichAnswersUnpaidAndTheStoreQueriesAgain()
	{
		Start("Store");
		Do("wait 2.5", "tap lock2");
		// Billing answers the purchase as not paid and the store then asks for its inventory, so
		// lock2 stays.
		Assert.True(Printed("[billing] purchase asked for allvehicles: not paid"));
		Assert.True(Printed("[billing] inventory asked for 3 products"));
		Assert.NotNull(Find("lock2"));
		Do("tap home", "wait 1.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void StoreLocksHideForSavedPurchasesAndProgress()
	{
		Start("Store", "NoAds string true");
		Do("wait 0.1");
		Assert.Null(Find("lock1"));
		Assert.NotNull(Find("lock2"));
		// This new file has no NoAds entry, so lock1 shows again, while the saved vehicles and
		// progress hide lock2 and lock3.
		Start("Store", "LevelsUnlocked int 10", "bike1data2 string true", "bike1data3 string true", "bike1data4 string true", "bike1data5 string true", "bike1data6 string true", "false string true");
		Do("wait 0.1");
		Assert.NotNull(Find("lock1"));
		Assert.Null(Find("lock2"));
		Assert.Null(Find("lock3"));
	}
}
