/*
 * Drives the end-of-game dialogs by tapping points through GameScene.Tap. It checks what lands in
 * PlayerPrefs, the store balance, FB and Host.LoadedLevel. A death needs one Host.Frame before the
 * lose dialog can be found. Coins go into the saved money value when the lose dialog opens, or on
 * the win dialog's tap. The video revive takes them back out of the saved value and gives them to
 * the new hero.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The end of a game: the lose dialog with the rewarded video and revive, and the win dialog.</summary>
public class EndTests
{
	[Fact]
	public void LostGameBanksCoinsAndTheVideoRevivesWithTheMoneyTakenBack()
	{
		background bg = Play.Start(1);
		heroe hero = bg.myHero;
		hero.coins = 30;
		// Damage equal to the remaining life kills the hero; the next frame opens the lose dialog
		// and banks the 30 coins.
		hero.hit(hero.life);
		Host.Frame();
		Assert.Equal(30, PlayerPrefs.GetInt("money", 0));
		Assert.False(GameObject.Find("loseDiag(Clone)").GetComponent<loseDiag>().butQuickRev.activeSelf);

		GameScene.Tap(0, 100);
		// The revive gives bg.myHero a new hero object, so the old reference no longer describes
		// the game.
		heroe revived = bg.myHero;
		Assert.NotSame(hero, revived);
		Assert.Equal(0, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(30, revived.coins);
		Assert.Equal(25, revived.life);
		Assert.Null(GameObject.Find("loseDiag(Clone)"));
		Assert.Equal(1, background.gPaused);
		Assert.True(bg.elPanel.pauseScreen.activeSelf);
		Assert.Equal(1f, bg.totalVid);
		Assert.Equal(0, bg.gameEnd);
	}

	[Fact]
	public void QuickReviveStaysHiddenUntilOwned()
	{
		background bg = Play.Start(1);
		bg.myHero.hit(1000);
		Host.Frame();
		loseDiag dialog = GameObject.Find("loseDiag(Clone)").GetComponent<loseDiag>();
		// While Market.Pays is false this tap buys nothing: the balance stays 0 and the button
		// stays hidden.
		GameScene.Tap(0, -100);
		Assert.Equal(0, StoreInventory.GetItemBalance("quick_revive"));
		Assert.False(dialog.butQuickRev.activeSelf);

		Market.Pays = true;
		GameScene.Tap(0, -100);
		Assert.True(dialog.butQuickRev.activeSelf);
		// Using the owned revive closes the dialog and clears heroDead without leaving the scene.
		GameScene.Tap(0, 0);
		Assert.Null(GameObject.Find("loseDiag(Clone)"));
		Assert.Equal(0, bg.heroDead);

		bg.myHero.hit(1000);
		Play.Frames(2);
		// Once owned, the button is already showing when the next lose dialog opens.
		Assert.True(GameObject.Find("loseDiag(Clone)").GetComponent<loseDiag>().butQuickRev.activeSelf);
		GameScene.Tap(0, -200);
		Assert.Equal("levelSel", Host.LoadedLevel);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WonGameBanksCoinsAndSharesTheRecord(bool loggedIn)
	{
		background bg = Play.Start(2);
		if (loggedIn) FacebookManager.Instance().callLogin();
		bg.myHero.coins = 12;
		bg.killedEnemies = 4;
		bg.bornEnemies = 9;
		bg.winGame();
		Host.Frame();

		// Sharing works logged in or not, since it leaves FB logged in. The post is addressed to
		// 100001 only when the login came before it.
		GameScene.Tap(-150, -100);
		Assert.True(FB.IsLoggedIn);
		Facebook.Post post = Assert.Single(FB.Posts);
		Assert.Equal("I killed 4/9 enemies in the level 2.", post.LinkDescription);
		Assert.Equal(loggedIn ? "100001" : null, post.To);
		Assert.True(GameObject.Find("winDiag(Clone)").GetComponent<winDiag>().butFace.activeSelf);

		// Coins are banked at this tap, not at the win, so 15 is saved rather than the earlier 12.
		bg.myHero.coins = 15;
		GameScene.Tap(150, -100);
		Assert.Equal(15, PlayerPrefs.GetInt("money", 0));
		Assert.Equal("levelSel", Host.LoadedLevel);
	}
}
