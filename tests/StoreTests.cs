/*
 * Opens the store from the menu and checks the six bat tabs: buying with coins, a bat unlocked by
 * videos, a video that is not watched, and the coin packs. Shown reads whether the nth object of a
 * name is active, so an index picks the Buy, Select or Selected button of that tab.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StoreTests : HostTest
{
	public StoreTests ()
	{
		Run ("wait 2");
	}

	static bool Shown (string name, int n)
	{
		return Host.Find (name, n).activeSelf;
	}

	[Fact]
	public void StoreShowsATabPerBatBuysWithTheExactPriceSelectsAndCloses ()
	{
		string store = Run ("click Store");
		// Each tab prints "  Name: " once. Six matches here and again after reopening mean the
		// tabs are rebuilt, not added twice.
		Assert.Equal (6, Regex.Matches (store, "  Name: ").Count);
		Assert.Contains ("Level: Reach Level 5", store);
		Assert.Contains ("Cost: 0/3", store);
		Assert.Contains ("Coins: 100", Run ("click WatchVideo"));
		// The 100 coins from one video buy bat 1 exactly, leaving 0.
		Assert.Contains ("Coins: 0", Run ("click Buy 1"));
		Assert.True (Shown ("Selected", 1));
		Assert.True (Shown ("Select", 0));
		// Selecting tab 0 swaps the Selected and Select states back between the two tabs.
		Assert.Contains ("platform: FirebaseAnalyticsEvent ThandaSelection:0", Run ("click Select 0"));
		Assert.True (Shown ("Selected", 0));
		Assert.True (Shown ("Select", 1));
		Run ("click Back");
		Assert.False (Host.Find ("Store(Clone)"));
		Assert.Equal (6, Regex.Matches (Run ("click Store"), "  Name: ").Count);
	}

	[Fact]
	public void BuyingShortFlashesNotEnoughAndChangesNothing ()
	{
		Run ("click Store");
		// With no coins the notice shows, the coins stay at 0 and Buy stays visible. The notice is
		// gone by 1.6 s.
		Assert.Contains ("NotEnough: Not enough coins", Run ("click Buy 1"));
		Assert.Equal ("0", PlayerPrefs.GetString ("TotalCoins"));
		Assert.True (Shown ("Buy", 1));
		Assert.DoesNotContain ("NotEnough", Run ("wait 1.6"));
	}

	[Fact]
	public void AVideoBatCountsWatchedVideosThenUnlocks ()
	{
		Run ("click Store");
		// Bat 3's Buy plays a video and counts it. The third count unlocks and selects it.
		Assert.Contains ("Cost: 1/3", Run ("click Buy 3"));
		Assert.Contains ("Cost: 2/3", Run ("click Buy 3"));
		Run ("click Buy 3");
		Assert.True (Shown ("Selected", 3));
		Assert.False (Shown ("Buy", 3));
	}

	[Fact]
	public void AVideoNotWatchedGivesNothingAndLeavesWatchVideoUsable ()
	{
		// "video false" makes the video report not watched. No coins are given, WatchVideo stays
		// listed and bat 3's count stays at 0/3.
		Run ("click Store", "video false");
		string shown = Run ("click WatchVideo");
		Assert.Contains ("Coins: 0", shown);
		Assert.Contains ("WatchVideo, ", shown);
		Assert.Contains ("Cost: 0/3", Run ("click Buy 3"));
	}

	[Fact]
	public void CoinsScreenPacksAddCoinsAndCloseBringsTheStoreBack ()
	{
		Run ("click Store");
		string packs = Run ("click AddCoins");
		Assert.Contains ("Pack0, Pack1, Pack2, Close", packs);
		Assert.DoesNotContain ("WatchVideo", packs);
		Run ("click Pack0", "click Pack1", "click Pack2");
		// The three packs together bring the total from 0 to 115000.
		Assert.Equal ("115000", PlayerPrefs.GetString ("TotalCoins"));
		Assert.Contains ("Coins: 115000", Run ("click Close"));
		Assert.False (Host.Find ("InApp"));
	}
}
