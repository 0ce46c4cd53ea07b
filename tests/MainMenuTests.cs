/*
 * Loads the Main Menu scene before each test and checks its buttons by sending their handlers
 * through the host: the saved first-run defaults, opening Game Play and the Shop, quitting, the
 * rate reward, the coin and reset buttons, and the interstitial ad button. Results are read back
 * from PlayerPrefs, Application.loadedLevel, Engine.quit and the captured console lines.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play {

	public MainMenuTests () {
		Engine.Load ("Main Menu");
	}

	[Fact]
	public void FirstRunMarksCharacterOneUnlockedAndSelected () {
		Run ("frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("1Unlocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayerSelected"));
	}

	[Fact]
	public void PlayOpensGamePlay () {
		// The UIManager handler loads level 1 within one frame. The Play button first plays the
		// click sound and loads only after 5 frames but within 11.
		Run ("send UIManager OnPlayPressed", "frames 1");
		Assert.Contains ("Activity indicator started", output.ToString ());
		Assert.Equal (1, Application.loadedLevel);

		Engine.Load ("Main Menu");
		Run ("send Play OnMouseDown", "frames 5");
		Assert.True (Find ("Click Sound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (0, Application.loadedLevel);
		Run ("frames 6");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void ShopOpensShopAndExitQuits () {
		Run ("send UIManager OnShopPressed", "frames 1");
		Assert.Equal (2, Application.loadedLevel);
		Run ("send UI_Shop OnBackPressed", "frames 1", "send UIManager OnExitPressed");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RateOpensTheStorePaysAndRemovesTheButton () {
		PlayerPrefs.SetInt ("HasCoins", 500);
		// Rating adds 2000 to the 500 saved coins, giving 2500. The Rate button can still be found
		// right away and is gone one frame later.
		Run ("frames 1", "send UIManager OnRatePressed");
		Assert.Contains ("Open URL: http://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Equal (2500, PlayerPrefs.GetInt ("HasCoins"));
		Assert.NotNull (Find ("Rate"));
		Run ("frames 1");
		Assert.Null (Find ("Rate"));
	}

	[Fact]
	public void CoinAndProgressButtons () {
		// Starting from no coins, Get100k and the cheat together give 110000 and set HasCheated;
		// ResetAll then clears the coins.
		Run ("send UIManager Get100k", "send UIManager OnCheatPressed");
		Assert.Equal (110000, PlayerPrefs.GetInt ("HasCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("HasCheated"));
		Run ("send UIManager ResetAll");
		Assert.Equal (0, PlayerPrefs.GetInt ("HasCoins"));
		Game.bestScore = 40;
		// Game.Reset zeroes the static best score and saves 0, so the -1 default shows that the
		// key was written.
		Game.Reset ();
		Assert.Equal (0, Game.bestScore);
		Assert.Equal (0, PlayerPrefs.GetInt ("Best Score", -1));
	}

	[Fact]
	public void ShowAdButtonsShowTheLoadedInterstitial () {
		Run ("frames 1", "send Show Ad OnMouseDown", "frames 11");
		Assert.Contains ("Interstitial ad shown", output.ToString ());

		StartRun ("Block 2");
		Run ("frames 100");
		Assert.True (Find ("Game Over").activeInHierarchy);
		// Splitting on gameOver keeps only the output after the crash's analytics line, so these
		// checks see only the ads shown after the crash.
		Assert.DoesNotContain ("Interstitial ad shown", output.ToString ().Split ("gameOver")[1]);
		Run ("send Show Ad OnMouseDown", "frames 11");
		Assert.Contains ("Interstitial ad shown", output.ToString ().Split ("gameOver")[1]);
	}
}
