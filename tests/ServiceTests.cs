/*
 * Tests for the service objects that live across scenes. Each test builds level 1 with Play.Start,
 * then drives a component through SendMessage or direct calls. It checks the state that the store
 * inventory, FB, the Social.Active platform and Chartboost expose, and reads the console output
 * through Play.Log.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ChartboostSDK;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The objects that live across scenes: the store, Facebook, Google Play Games, ads, offers, and printNewLvls.</summary>
public class ServiceTests
{
	[Fact]
	public void StoreSellsOnlyWhenPaidAndRestoresWhatWasBought()
	{
		Play.Start(1);
		GameObject store = GameObject.Find("storeM");
		// All five goods sit in the single category.
		Assert.Equal(5, SoomlaStore.Goods.Count);
		Assert.Equal(5, Assert.Single(SoomlaStore.Categories).GoodItemIds.Count);

		// Market.Pays is not set yet, so this purchase must leave both the item balance and the
		// noAds preference at zero.
		store.SendMessage("buyNoAds");
		Assert.Equal(0, StoreInventory.GetItemBalance("remove_ads"));
		Assert.Equal(0, PlayerPrefs.GetInt("noAds", 0));

		Market.Pays = true;
		store.SendMessage("buyNoAds");
		store.SendMessage("buyAllW");
		Assert.Equal(1, PlayerPrefs.GetInt("noAds", 0));
		Assert.Equal(1, StoreInventory.GetItemBalance("remove_ads"));
		Assert.Equal(1, StoreInventory.GetItemBalance("all_weps"));

		// Re-initializing drops the balances to zero, so only restoreCompras can bring the items
		// back. new_levels was never bought and stays at zero.
		SoomlaStore.Initialize(new appStoreAssets());
		Assert.Equal(0, StoreInventory.GetItemBalance("all_weps"));
		store.SendMessage("restoreCompras");
		Assert.Equal(1, StoreInventory.GetItemBalance("all_weps"));
		Assert.Equal(1, StoreInventory.GetItemBalance("remove_ads"));
		Assert.Equal(0, StoreInventory.GetItemBalance("new_levels"));
	}

	[Fact]
	public void FacebookLogsInReadsTheIdLogsOutAndPostsTheStars()
	{
		Play.Start(1);
		FacebookManager face = FacebookManager.Instance();
		// The test expects callInit to write a "Component ERROR" line to the log.
		Assert.Contains("Component ERROR", Play.Log(face.callInit));

		face.callLogin();
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("100001", face.myId);
		face.postRecordT(30);
		// The star count passed in is written into the post's description, out of 45.
		Assert.Equal("I finished the game, and I've got 30 of 45 stars.", Assert.Single(FB.Posts).LinkDescription);

		face.callLogout();
		Assert.False(FB.IsLoggedIn);
		// A levelSelect on an object named theMap exists before callLoginT, and the post that
		// follows carries the 40 passed in.
		new GameObject("theMap").AddComponent<levelSelect>();
		face.callLoginT(40);
		Assert.Equal("I finished the game, and I've got 40 of 45 stars.", FB.Posts.Last().LinkDescription);
	}

	[Fact]
	public void GooglePlaySignsInAndReportsOnlyNewHighsAndEachAchievementOnce()
	{
		Play.Start(1);
		FacebookManager face = FacebookManager.Instance();
		var platform = (PlayGamesPlatform)Social.Active;
		// Before the Google sign-in, a leaderboard post records no report.
		face.PostToLeaderboard(9);
		Assert.Empty(platform.Reports);

		face.callLoginGoogle();
		Assert.True(face.googleLogged);
		// Only new highs are reported: 5 is sent, 3 is below it and dropped, and 7 is sent. The
		// repeated achievement appears once, as "progress first_kill 100".
		face.PostToLeaderboard(5);
		face.PostToLeaderboard(3);
		face.PostToLeaderboard(7);
		face.PostToLeaderboard2(2);
		face.UnlockAchievement("first_kill");
		face.UnlockAchievement("first_kill");
		Assert.Equal(new[] { "score YOUR_STARS_LEADERBOARD_ID 5", "score YOUR_STARS_LEADERBOARD_ID 7", "score YOUR_ENEMIES_LEADERBOARD_ID 2", "progress first_kill 100" }, platform.Reports);
		Assert.Contains("Leaderboard UI: YOUR_ENEMIES_LEADERBOARD_ID", Play.Log(face.callShowScores));
	}

	[Fact]
	public void AdsShowTheInterstitialsCachedInAwakeAndVideosPayToTheHangar()
	{
		Play.Start(1);
		FacebookManager face = FacebookManager.Instance();
		face.showStartAd();
		face.showRndAd();
		face.showEndAd();
		// The shown locations follow the call order: start ad, random ad, then end ad.
		Assert.Equal(new[] { CBLocation.HomeScreen, CBLocation.Default, CBLocation.GameOver }, Chartboost.Shown);

		Assert.Contains("Component ERROR", Play.Log(face.PlayV4VCAdC3));
		// The video leaves a reward of 4 and marks the video as dismissed.
		Assert.Equal(4, face.reward);
		Assert.True(face.vidDismissed);
	}

	[Fact]
	public void BatchOfferSendsRedeemOfferForEachFeature()
	{
		Play.Start(1);
		var plugin = GameObject.Find("BatchUnityPlugin").GetComponent<Batch.BatchPlugin>();
		Assert.Equal("YOUR_BATCH_API_KEY", plugin.Config.AndroidAPIKey);

		var offer = new Batch.Offer();
		offer.Features.Add(new Batch.Feature { Reference = "NO_ADS", Value = "1" });
		offer.Features.Add(new Batch.Feature { Reference = "ALL_WEPS", Value = "1" });
		string log = Play.Log(() => plugin.Unlock.Deliver(offer));
		// Each of the two features writes one "Component ERROR" line.
		Assert.Equal(2, Regex.Matches(log, "Component ERROR").Count);
	}

	[Fact]
	public void PrintNewLvlsLogsAProTableMadeFromLevels()
	{
		background bg = Play.Start(1);
		int[][][] levels = Play.Get<int[][][]>(bg, "levels");
		string log = Play.Log(bg.printNewLvls);

		// The outer pattern picks out each level's row of the printed table, which gives 15 rows.
		string[] rows = Regex.Matches(log, @"\[(\[[\d,\[\]]*\])\]").Select(m => m.Groups[1].Value).ToArray();
		Assert.Equal(15, rows.Length);
		for (int i = 0; i < 15; i++)
		{
			int[][] row = Regex.Matches(rows[i], @"\[([\d,]+)\]").Select(m => m.Groups[1].Value.Split(',').Select(int.Parse).ToArray()).ToArray();
			Assert.Equal(levels[i].Length, row.Length);
			for (int z = 0; z < row.Length; z++)
			{
				// The first value of each entry is shifted by 46, so an entry of 3 prints as 49.
				// The fourth value is new and must lie in 0..15.
				Assert.Equal(new[] { levels[i][z][0] + 46, levels[i][z][1], levels[i][z][2] }, row[z].Take(3));
				Assert.InRange(row[z][3], 0, 15);
			}
		}
	}
}
