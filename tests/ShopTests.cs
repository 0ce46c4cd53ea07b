/*
 * Opens the Shop with character 1 saved as unlocked and selected, then checks the coin balance,
 * paging between two pages, the marks on the character buttons and both answers of the buy panel,
 * reading the saved values back from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play {

	public ShopTests () {
		Engine.Load ("Shop");
		PlayerPrefs.SetInt ("1Unlocked", 1);
		PlayerPrefs.SetInt ("PlayerSelected", 1);
	}

	[Fact]
	public void ShowsTheBalanceAndPagesThrough () {
		PlayerPrefs.SetInt ("HasCoins", 700);
		// One frame lets the shop show the 700 saved coins. On page 1 only Next is shown, and on
		// page 2 only Prev.
		Run ("frames 1");
		Assert.Equal ("700", Text ("Coins"));
		Assert.False (Find ("Prev").activeSelf);
		Assert.True (Find ("Next").activeSelf);

		Run ("send UI_Shop OnNextPressed", "frames 1");
		Assert.False (Find ("Page 1").activeSelf);
		Assert.True (Find ("Page 2").activeSelf);
		Assert.True (Find ("Prev").activeSelf);
		Assert.False (Find ("Next").activeSelf);

		Run ("send UI_Shop OnPrevPressed", "frames 1");
		Assert.True (Find ("Page 1").activeSelf);
		Run ("send UI_Shop OnBackPressed", "frames 1");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CharacterButtonsShowStateAndSelectOrOfferToBuy () {
		PlayerPrefs.SetInt ("2Unlocked", 1);
		Run ("frames 1");
		// A tick marks the selected character and o an unlocked one. Picking 2 moves the tick, and
		// choosing an unlocked character opens no panel.
		Assert.Equal ("✔", Text ("Character 1 Text"));
		Assert.Equal ("o", Text ("Character 2 Text"));

		Run ("send Character 2 OnButtonClicked", "frames 1");
		Assert.Equal (2, PlayerPrefs.GetInt ("PlayerSelected"));
		Assert.Equal ("o", Text ("Character 1 Text"));
		Assert.False (Find ("Buy Panel").activeSelf);

		Run ("send Character 3 OnButtonClicked");
		Assert.True (Find ("Buy Panel").activeSelf);
		Assert.Equal ("Are you sure?\n\nSPEND\n2000\nCOINS?", Text ("Question"));
	}

	[Fact]
	public void YesBuysAndSelectsNoHidesThePanel () {
		PlayerPrefs.SetInt ("HasCoins", 2500);
		Run ("frames 1", "send Character 3 OnButtonClicked", "send Buy Panel OnNoPressed");
		Assert.False (Find ("Buy Panel").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("3Unlocked"));

		// Buying character 3 for 2000 out of 2500 leaves 500 and unlocks and selects it, while the
		// earlier No changed nothing.
		Run ("send Character 3 OnButtonClicked", "send Buy Panel OnYesPressed", "frames 1");
		Assert.Equal (500, PlayerPrefs.GetInt ("HasCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("3Unlocked"));
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayerSelected"));
		Assert.False (Find ("Buy Panel").activeSelf);
		Assert.Equal ("✔", Text ("Character 3 Text"));
	}
}
