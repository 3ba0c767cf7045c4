/*
 * Tests the main menu through Example's entry points, and in one case through the built program
 * run as a separate process on standard input. Each test runs in a new temporary folder, so the
 * PlayerPrefs file starts empty, and it captures console output. Game's coins, unlock flags and
 * theme, and the paid flag, are static and outlive a test, so the constructor resets them first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	readonly StringWriter output = new StringWriter ();

	public MenuTests ()
	{
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
		Console.SetOut (output);
		// These statics persist between tests in one process; resetting them keeps the result from
		// depending on test order.
		Game.noOfCoinsLeft = 1000000;
		Game.isAllThemeUnlocked = 0;
		Game.currentTheme = Themes.Theme_1;
		OpenIABTest.instance.paid = false;
	}

	static string Run (string input)
	{
		// No working folder is given, so the child process shares this test's temporary folder and
		// its PlayerPrefs file.
		var start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Program.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using var program = Process.Start (start);
		program.StandardInput.Write (input);
		program.StandardInput.Close ();
		return program.StandardOutput.ReadToEnd ();
	}

	[Fact]
	public void StartShowsTheSavedCoinsWithoutTheResetButton ()
	{
		PlayerPrefs.SetInt ("Coins Left", 1234);
		Example.Start ();
		Assert.Equal ("1234", MainScreen.instance.totalCoinText.text);
		Assert.False (MainScreen.instance.resetButton);
	}

	[Fact]
	public void RateMeShowsOnTheThirdStartAndRatingPutsTheNextFurtherOff ()
	{
		// Each Run is a new launch in the same folder, so a count kept in prefs can rise across
		// the three runs; with rateMeCount 3 the panel shows only on the third.
		Assert.DoesNotContain ("rate me", Run (""));
		Assert.DoesNotContain ("rate me", Run (""));
		var third = Run ("OnRateMeButtonClick");
		Assert.Contains ("rate me", third);
		Assert.Contains ("OpenURL: " + MainScreen.rateMeLinkANDROID, third);
		Assert.Equal (-3, PlayerPrefs.GetInt ("rateme", 0));
	}

	[Fact]
	public void PlayLoadsGamePlayASecondLater ()
	{
		Example.Start ();
		Example.Step ("play 3");
		Assert.Equal (Themes.Theme_3, Game.currentTheme);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		// Sixteen frames of 1/16 second move the clock on one second, enough for the level load
		// that play set up to fall due.
		Example.Step ("wait 1");
		Assert.Equal ("Game Play", Application.loadedLevelName);
	}

	[Fact]
	public void XKeepsTheSavedKeysInTheStoreBuildAndResetWipesThem ()
	{
		PlayerPrefs.SetInt ("Coins Left", 5);
		PlayerPrefs.SetInt ("Is Theme Unlocked 4", 1);
		Example.Start ();
		// X is held for one frame, and the saved coins must still show afterwards.
		Example.Step ("X");
		Assert.Equal ("5", MainScreen.instance.totalCoinText.text);
		Example.Step ("ResetButtonClicked");
		Assert.Equal (0, PlayerPrefs.GetInt ("Is Theme Unlocked 4", 0));
		Assert.Equal ("1000000", MainScreen.instance.totalCoinText.text);
	}

	[Fact]
	public void BuyOpensOnePopupAtATime ()
	{
		Example.Start ();
		Example.Step ("OnBuyButtonClicked");
		var popup = StoreScreen.instance;
		Assert.True (popup);
		Example.Step ("OnBuyButtonClicked");
		// A second click must leave the first popup as the live instance.
		Assert.Same (popup, StoreScreen.instance);
	}

	[Fact]
	public void UnlockAllFailsUnpaidAndWhenPaidUnlocksAndReloads ()
	{
		Example.Start ();
		Example.Step ("UnlockAllThemeButtonClicked");
		Assert.Contains ("purchase failed", output.ToString ());
		Assert.Equal (0, Game.isAllThemeUnlocked);
		var menu = MainScreen.instance;
		OpenIABTest.instance.paid = true;
		Example.Step ("UnlockAllThemeButtonClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("Is All Theme Unlocked", 0));
		// A paid unlock reloads the menu, so MainScreen.instance is a new object.
		Assert.NotSame (menu, MainScreen.instance);
	}

	[Fact]
	public void APaidPackAddsAndSavesItsCoinsOnTheMenuAndInGamePlay ()
	{
		OpenIABTest.instance.paid = true;
		Example.Start ();
		Example.Step ("PurchaseProduct " + InAppController.coinPack2IAPIdentifier);
		// From the starting 1000000 coins, pack 2 adds 375000; pack 1 then adds 100000 more, to
		// 1475000.
		Assert.Equal ("1375000", MainScreen.instance.totalCoinText.text);
		Assert.Equal (1375000, PlayerPrefs.GetInt ("Coins Left", 0));
		Example.Step ("play 1");
		Example.Step ("wait 1");
		Example.Step ("PurchaseProduct " + InAppController.coinPack1IAPIdentifier);
		Assert.Equal ("1475000", GUIManager.instance.totalCoinText.text);
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearchAndWatchVideoReachesTheAds ()
	{
		Example.Start ();
		Example.Step ("OnMoreGamesButtonClick");
		Example.Step ("onWatchVideoRewardedClicked");
		Assert.Contains ("OpenURL: " + MainScreen.moreGamesLinkANDROID, output.ToString ());
		Assert.Contains ("MyChartboost: show rewarded video", output.ToString ());
	}

	[Fact]
	public void ThemesUnlockAtTheirThresholdsAndALowerCountRelocksNone ()
	{
		// Each pair is a coin count and the saved flags of themes 1 to 8: 4999999 sets only theme
		// 1, 5000000 sets themes 1, 2 and 6, 100000000 sets all eight, and going back to 0 leaves
		// all eight set.
		foreach (var (coins, flags) in new[] { (4999999, "10000000"), (5000000, "11000100"), (100000000, "11111111"), (0, "11111111") }) {
			Game.noOfCoinsLeft = coins;
			Game.SaveGameSettings ();
			Assert.Equal (flags, string.Concat (Enumerable.Range (1, 8).Select (n => PlayerPrefs.GetInt ("Is Theme Unlocked " + n, 0))));
		}
	}

	[Fact]
	public void LoadKeepsTheCurrentValuesForMissingKeys ()
	{
		// Only "Coins Left" is saved, so loading takes 7 from it and leaves isAllThemeUnlocked at
		// 1.
		Game.isAllThemeUnlocked = 1;
		PlayerPrefs.SetInt ("Coins Left", 7);
		Game.LoadGameSettings ();
		Assert.Equal (7, Game.noOfCoinsLeft);
		Assert.Equal (1, Game.isAllThemeUnlocked);
	}
}
