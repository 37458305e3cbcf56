/*
 * Checks the game manager's launch bookkeeping, the main menu and the level-end screen. Results
 * come from PlayerPrefs, the loaded scene, cash, and the Output text the test host records for
 * ads, opened URLs and quitting. Each screen helper fills the fields its controller uses,
 * activates it and runs one frame, so startup work is done before the asserts. GameManager's
 * private fields are read through reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static GameManager StartManager()
	{
		GameObject go = Make("GameManager");
		GameManager manager = go.AddComponent<GameManager>();
		go.SetActive(true);
		Frames(1);
		return manager;
	}

	static object Field(GameManager manager, string name)
	{
		// A field name that GameManager lacks makes GetField return null, so this call throws.
		return typeof(GameManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
	}

	[Fact]
	public void LaunchCountsStartsAndReadsRating()
	{
		GameManager first = StartManager();
		Assert.Equal(1, first.GameCounter);
		Assert.False((bool)Field(first, "_rated"));
		Assert.Equal(GameConfigurations.UnlockedLevelsAtStart, Field(first, "_unlockedLevels"));
		// Rating stores the string "true" under Rateuskey, which the next manager reads back.
		first.Rateus();
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));

		Application.LoadLevel("MainMenu");
		// A fresh manager after reloading MainMenu sees the launch count at 2 and the game as
		// rated, so both persist through PlayerPrefs.
		GameManager second = StartManager();
		Assert.Equal(2, second.GameCounter);
		Assert.Equal(2, PlayerPrefs.GetInt("gamecountkey"));
		Assert.True((bool)Field(second, "_rated"));
	}

	MainMenuController Menu()
	{
		MainCamera();
		GameObject go = Make("Menu");
		MainMenuController menu = go.AddComponent<MainMenuController>();
		menu.exitmenu = Make("ExitMenu");
		menu.loading = Make("Loading");
		menu.removeads = new GameObject("RemoveAds");
		go.SetActive(true);
		Frames(1);
		return menu;
	}

	[Fact]
	public void MainMenuShowsAdsAndHandlesItsButtons()
	{
		// A non-zero mode lets the Play button be seen resetting it to 0.
		PlayerPrefs.SetInt("mode", 3);
		MainMenuController menu = Menu();
		Assert.Contains("banner " + MoPubAds._bannerAdUnitId + " set up", Output);
		Assert.Contains("Ads: banner shown", Output);

		// Releasing Escape both opens the exit menu and shows the selection interstitial.
		Engine.ReleaseKey(KeyCode.Escape);
		Frames(1);
		Assert.True(menu.exitmenu.activeSelf);
		Assert.Contains("interstitial " + MoPubAds._interstitialOnSelectionId + " shown", Output);
		menu.gameObject.SendMessage("OnNo");
		Assert.False(menu.exitmenu.activeSelf);
		menu.gameObject.SendMessage("OnYes");
		Assert.Contains("The game quits", Output);
		menu.gameObject.SendMessage("OnMoreApps");
		Assert.Contains("Opening " + GameConstants.MORE_APPS_URL, Output);

		menu.gameObject.SendMessage("OnPlay");
		Assert.True(menu.loading.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("mode"));
		Assert.Equal("Car Selection", Application.loadedLevelName);
	}

	LevelController EndScreen(bool complete)
	{
		MainCamera();
		GameObject go = Make("LevelEnd");
		LevelController screen = go.AddComponent<LevelController>();
		// True builds the success screen and false the failure screen.
		screen.flag = complete;
		screen.loading = Make("Loading");
		screen.rate = Make("Rate");
		screen.removeads = new GameObject("RemoveAds");
		// Three text slots that LevelController fills and Texts reads back in order.
		screen.DialogText = new Text[3];
		for (int i = 0; i < 3; i++)
			screen.DialogText[i] = new GameObject("Dialog" + i).AddComponent<Text>();
		go.SetActive(true);
		Frames(1);
		return screen;
	}

	static string[] Texts(LevelController screen)
	{
		return System.Array.ConvertAll(screen.DialogText, t => t.text);
	}

	[Fact]
	public void RemovedAdsHideTheBannerAndRemoveAdsButtons()
	{
		// With ads off, no banner is set up, the remove-ads buttons hide on both screens, and no
		// level-end interstitial appears.
		GameConstants.DisableAds();
		MainMenuController menu = Menu();
		Frames(1);
		Assert.DoesNotContain("set up", Output);
		Assert.Contains("Ads: banner hidden", Output);
		Assert.False(menu.removeads.activeSelf);

		LevelController screen = EndScreen(true);
		Frames(1);
		Assert.False(screen.removeads.activeSelf);
		Assert.DoesNotContain(MoPubAds._interstitialOnGpEndId + " shown", Output);
	}

	[Fact]
	public void LevelEndPaysOnlyOnSuccessAndAsksForARatingOnTheSecondInARow()
	{
		CashHandlerScript.instance.SetVCash(100);
		PlayerPrefs.SetInt("rate", 2);
		LevelController screen = EndScreen(true);
		// Success adds 500 to the 100 already held, so the slots read 100, 500 and 600 and the
		// wallet ends at 600.
		Assert.Equal(new[] { "100", "500", "600" }, Texts(screen));
		Assert.Equal(600, CashHandlerScript.instance.GetVCash());
		Assert.Contains("interstitial " + MoPubAds._interstitialOnGpEndId + " shown", Output);
		Assert.True(screen.rate.activeSelf);
		// A rate value of 2 brings up the rating dialog and is reset to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));
		screen.OnNo();
		Assert.False(screen.rate.activeSelf);
		screen.Onreview();
		Assert.Equal(1, PlayerPrefs.GetInt("review"));
		Assert.Contains("Opening market://details?id=" + GameConstants.PACKAGE_NAME, Output);

		Application.LoadLevel("LevelFail");
		PlayerPrefs.SetInt("rate", 2);
		screen = EndScreen(false);
		// Failure pays nothing and shows no rating dialog, yet it still resets rate to 0.
		Assert.Equal(new[] { "600", "0", "600" }, Texts(screen));
		Assert.False(screen.rate.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));
	}

	[Theory]
	[InlineData(10, "CarORJeepLevelNo", 3, 4)]
	[InlineData(21, "CarORJeepLevelNo", 10, 1)]
	[InlineData(30, "BusLevelNo", 0, 1)]
	[InlineData(41, "TruckLevelNo", 9, 10)]
	public void NextAdvancesTheLevelOfTheVehiclesKind(int vehicle, string key, int level, int next)
	{
		PlayerPrefs.SetInt("VehicleNo", vehicle);
		PlayerPrefs.SetInt(key, level);
		LevelController screen = EndScreen(true);
		screen.OnNext();
		Assert.Equal(next, PlayerPrefs.GetInt(key));
		// The level number of the other family reads 0 afterwards.
		Assert.Equal(0, PlayerPrefs.GetInt(key == "TruckLevelNo" ? "CarORJeepLevelNo" : "TruckLevelNo"));
		Assert.True(screen.loading.activeSelf);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreenButtonsRestartGoHomeAndSendFeedback()
	{
		EndScreen(false).OnRestart();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		EndScreen(false).OnHome();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		EndScreen(false).OnFeedback();
		// The subject and version are escaped as one URI data string joined by a space.
		Assert.Contains("Opening mailto:" + GameConstants.EMAIL_ID + "?subject=" + System.Uri.EscapeDataString(GameConstants.EMAIL_SUBJECT + " " + GameConstants.EMAIL_VERSION), Output);
	}
}
