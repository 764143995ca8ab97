/*
 * Plays whole levels through the host. A level is built by Play.Start or GameScene.Build, and
 * frames are run by Host.Frame, Play.Frames or Play.Until. The finger is held by GameScene.Touch
 * or tapped by GameScene.Tap. Results are read from the background object, PlayerPrefs and the
 * tagged objects left in the scene. Level 31 plays the pro mode, with its own saved keys and level
 * map. Level 100 plays the endless one, with no coins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene's jobs: the levels, the hero, the bomb, the enemies, the power-ups, the page and leaving.</summary>
public class LevelTests
{
	[Fact]
	public void NormalLevelSpawnsItsFirstRowAsTheTableSays()
	{
		background bg = Play.Start(1);
		Play.Until(() => bg.bornEnemies > 0, 20);

		// Row {1,5,15,6}: type 1, count 5, pattern 6, a diagonal from (230,650) going left and up.
		enemy[] row = GameObject.FindGameObjectsWithTag("Enemy").Select(o => o.GetComponent<enemy>()).ToArray();
		Assert.Equal(6, row.Length);
		Assert.All(row, e => Assert.Equal(1, e.tipoEne));
		// Rounding removes float error from the stepped positions, so the six x values, 70 apart
		// from 230 down to -120, compare as whole numbers.
		Assert.Equal(new float[] { 230, 160, 90, 20, -50, -120 }, row.Select(e => e.transform.position.x + 0f).Select(x => (float)System.Math.Round(x)).ToArray());
		Assert.Equal(650, row[0].transform.position.y, 0);
	}

	[Fact]
	public void WonNormalLevelSavesItsSlotInTheEighteenSlotNumbering()
	{
		background bg = GameScene.Build(6);
		// The saved level 3 is set after building and before any frame runs. The hero then gets a
		// huge life, so the level can only end in a win.
		PlayerPrefs.SetInt("cLvl", 3);
		Play.Frames(2);
		bg.myHero.life = 1000000;
		Play.Until(() => bg.gameEnd == 1, 40000);

		Assert.NotNull(GameObject.Find("winDiag(Clone)"));
		Assert.Equal(7, PlayerPrefs.GetInt("cLvl", 0));
	}

	[Fact]
	public void WinNeverLowersTheSavedLevel()
	{
		background bg = Play.Start(11);
		PlayerPrefs.SetInt("cLvl", 15);
		// winGame is called with no frame and the saved level read at once. 15 is kept because it
		// is above what level 11 stores, while 12 is raised to 13.
		bg.winGame();
		Assert.Equal(15, PlayerPrefs.GetInt("cLvl", 0));

		bg = Play.Start(11);
		PlayerPrefs.SetInt("cLvl", 12);
		bg.winGame();
		Assert.Equal(13, PlayerPrefs.GetInt("cLvl", 0));
	}

	[Fact]
	public void BossChangesPhaseHurtsOnContactAndWinsWithItsRealLevel()
	{
		background bg = Play.Start(16);
		bg.myHero.life = 100000;
		boss1 boss = GameObject.Find("boss1(Clone)").GetComponent<boss1>();
		// The boss first moves down to y 300, and no ordinary enemies are born meanwhile.
		Play.Until(() => boss.transform.position.y <= 300, 300);
		Assert.Equal(0, bg.bornEnemies);

		boss.hit(1000, 0);
		Assert.Equal(2, Play.Get<int>(boss, "shootPhase"));
		// With 1000 of its 9500 taken, the bar sits at -640 + round(640 × 8500 / 9500) = -640 +
		// 573 = -67.
		Assert.Equal(-640 + Mathf.RoundToInt(640 * 8500f / 9500f), Play.Get<Transform>(boss, "bossBar").position.x);

		heroe hero = bg.myHero;
		// Putting the hero on the boss makes their boxes overlap, and the trigger calls of the
		// next frame cost the hero life.
		hero.transform.position = boss.transform.position;
		int life = hero.life;
		Host.Frame();
		Assert.True(hero.life < life);

		// 9000 more brings the total to 10000, past 9500. Winning level 16 saves 6, not 17.
		boss.hit(9000, 0);
		Host.Frame();
		Assert.NotNull(GameObject.Find("winDiag(Clone)"));
		Assert.Equal(6, PlayerPrefs.GetInt("cLvl", 0));
		// The dropped coins are collected before the banking tap, so the saved money equals a hero
		// count above 0.
		Play.Until(() => Play.Count("coin(Clone)") == 0, 600);
		GameScene.Tap(150, -100);
		Assert.True(hero.coins > 0);
		Assert.Equal(hero.coins, PlayerPrefs.GetInt("money", 0));
	}

	[Fact]
	public void ProLevelWaitsForContinueThenPlaysWithPlaneEightAndSavesProProgress()
	{
		background bg = GameScene.Build(31);
		// The pro upgrades are read when play starts: armor level 3 adds 3 × 17 to 165, giving
		// 216, and damage level 2 goes with a dmgNumber of 332.
		PlayerPrefs.SetInt("proDmgLvl", 2);
		PlayerPrefs.SetInt("proArmorLvl", 3);
		// After a hundred frames the game is still paused and not ready, so the pro level only
		// starts on the tap at (0, -300).
		Play.Frames(100);
		Assert.Equal(1, background.gPaused);
		Assert.Equal(0, bg.gameReady);

		GameScene.Tap(0, -300);
		heroe hero = bg.myHero;
		Assert.Equal(0, background.gPaused);
		// Find skips inactive and destroyed objects alike, so proStartMc is either hidden or gone.
		Assert.Null(GameObject.Find("proStartMc"));
		Assert.Equal(165 + 3 * 17, hero.life);
		Assert.Equal(332, Play.Get<int>(hero, "dmgNumber"));
		Assert.Equal(new[] { 22, 22, 22, 22 }, Play.Get<int[]>(hero, "heroWeapons"));
		Play.Until(() => bg.bornEnemies > 0, 100);
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), e => Assert.Equal(47, e.GetComponent<enemy>().tipoEne));

		hero.life = 1000000;
		hero.coins = 40;
		Play.Until(() => bg.gameEnd == 1, 40000);
		GameScene.Tap(150, -100);
		// A pro win stores its progress under cLvl2 and its coins under moneyPro, leaving money at
		// 0.
		Assert.Equal(1, PlayerPrefs.GetInt("cLvl2", 0));
		Assert.Equal(hero.coins, PlayerPrefs.GetInt("moneyPro", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("money", 0));
	}

	[Fact]
	public void EndlessGivesNoCoinsAndBanksNothing()
	{
		background bg = Play.Start(100);
		heroe hero = bg.myHero;
		hero.life = 1000000;
		int coins = 0;
		for (int i = 0; i < 3000 && bg.killedEnemies < 5; i++)
		{
			// The finger swings as x = 150 sin(i / 40), a full sweep about every 251 frames, so
			// the hero crosses the width while firing. The loop stops at 5 kills or 3000 frames.
			// Coins on screen are summed every frame, so even one short-lived coin would show.
			GameScene.Touch(true, 150 * Mathf.Sin(i / 40f), -400);
			Host.Frame();
			coins += Play.Count("coin(Clone)");
		}
		Assert.True(bg.killedEnemies >= 5);
		Assert.True(bg.survLevel > 1);
		Assert.Equal(0, coins);

		hero.coins = 30;
		// Even with 30 coins at death, endless mode writes nothing to either saved money key.
		hero.hit(hero.life);
		Assert.Equal(0, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("moneyPro", 0));
	}

	[Fact]
	public void HeldFingerMovesAndFiresAndPauseButtonPausesAndResumes()
	{
		background bg = Play.Start(1);
		heroe hero = bg.myHero;
		// Holding at (100, -300) for 40 frames moves the hero toward the finger and makes it fire;
		// x ends between 80 and 100 and y between -210 and -150.
		GameScene.Touch(true, 100, -300);
		Play.Frames(40);
		Assert.InRange(hero.transform.position.x, 80, 100);
		Assert.InRange(hero.transform.position.y, -210, -150);
		Assert.True(Play.Count("bullet(Clone)") > 0);

		// The finger is released and a frame run before each tap on the pause button at (260,
		// 500).
		GameScene.Touch(false, 0, 0);
		Host.Frame();
		GameScene.Tap(260, 500);
		Assert.Equal(1, background.gPaused);
		Assert.True(bg.elPanel.pauseScreen.activeSelf);
		Vector3 still = hero.transform.position;
		// While paused, a held finger must not move the hero; this is checked over 20 frames.
		GameScene.Touch(true, -200, 0);
		Play.Frames(20);
		Assert.Equal(still.x, hero.transform.position.x);

		GameScene.Touch(false, 0, 0);
		Host.Frame();
		GameScene.Tap(260, 500);
		Assert.Equal(0, background.gPaused);
		Assert.False(bg.elPanel.pauseScreen.activeSelf);
	}

	[Fact]
	public void BombKillsEnemiesWithRewardsClearsBulletsAndCountsDown()
	{
		background bg = Play.Start(1);
		bg.creaEnemy(7, -100, 300, 0);
		bg.creaEnemy(7, 100, 300, 0);
		// An enemy bullet with damage 5 is placed at (0, 200), so the bomb can be seen to clear
		// it.
		Play.Spawn<bullet>(bg.myHero.nBullet, 0, 200).init(1, 0, 1, 5);
		// The bomb button at (-250, -500) spends the one bomb, kills both enemies, counting them,
		// and clears enemy bullets.
		GameScene.Tap(-250, -500);

		Assert.Equal(0, bg.nBombs);
		Assert.Equal("0", bg.elPanel.bombsTxt.text);
		Assert.Equal(2, bg.killedEnemies);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyBullet"));

		bg.creaEnemy(7, 0, 300, 0);
		// With no bombs left the second tap does nothing: the kill count stays 2 and the new enemy
		// lives.
		GameScene.Tap(-250, -500);
		Assert.Equal(2, bg.killedEnemies);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void EnemyStatsFollowTheirTierAndMode()
	{
		background bg = Play.Start(1);
		bg.creaEnemy(14, 0, 300, 1);
		enemy normal = bg.newEne.GetComponent<enemy>();
		// Type 14: reward 45, cut to 27 above type 13 and halved to 13 in normal mode, damage doubled.
		Assert.Equal(13, Play.Get<int>(normal, "cexp"));
		Assert.Equal(40, Play.Get<int>(normal, "bDamage"));
		Assert.Equal(190, Play.Get<int>(normal, "mylife"));
		// Type 14 moves 3 to the right in one frame.
		float x = normal.transform.position.x;
		Host.Frame();
		Assert.Equal(x + 3, normal.transform.position.x, 3);

		// Level 31 gives the pro figures for type 48, which reports 47 in tipoEne2; level 100
		// gives no reward at all.
		bg = Play.Start(31);
		bg.creaEnemy(48, 0, 300, 0);
		enemy pro = bg.newEne.GetComponent<enemy>();
		Assert.Equal(5608, Play.Get<int>(pro, "mylife"));
		Assert.Equal(67, Play.Get<int>(pro, "bDamage"));
		Assert.Equal(196, Play.Get<int>(pro, "cexp"));
		Assert.Equal(47, pro.tipoEne2);

		bg = Play.Start(100);
		bg.creaEnemy(14, 0, 300, 0);
		Assert.Equal(0, Play.Get<int>(bg.newEne.GetComponent<enemy>(), "cexp"));
	}

	[Fact]
	public void EnemyFiresItsWholeVolleyThenWaits()
	{
		background bg = Play.Start(1);
		bg.creaEnemy(15, 200, 300, 0);
		// shotTimer is private, so it is reached by reflection and set to 1, making a shot due at
		// once.
		var shotTimer = typeof(enemy).GetField("shotTimer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		shotTimer.SetValue(bg.newEne.GetComponent<enemy>(), 1);
		// Type 15 has rafaga 2: three shots 10 frames apart, then at least 210 frames of quiet.
		Play.Frames(100);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("EnemyBullet").Length);

		// An aiming type 3 is due to fire just as an enemy bullet kills the hero: it fires as it goes.
		bg.creaEnemy(3, -200, 300, 0);
		shotTimer.SetValue(bg.newEne.GetComponent<enemy>(), 1);
		heroe hero = bg.myHero;
		// The bullet is spawned on the hero with damage equal to the hero's life, so it kills on
		// contact; the hero's death then leaves no enemy in the scene.
		Play.Spawn<bullet>(bg.newEne.GetComponent<enemy>().nBullet, hero.transform.position.x, hero.transform.position.y).init(1, 0, 1, hero.life);
		Play.Frames(2);
		Assert.Equal(1, bg.heroDead);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void EnemyLeavingTheScreenGoesSilently()
	{
		background bg = Play.Start(1);
		// An enemy that leaves the screen is removed uncounted: neither killedEnemies nor
		// totalEnemies moves.
		bg.creaEnemy(1, 490, 300, 1);
		Play.Frames(5);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Equal(0, bg.killedEnemies);
		Assert.Equal(0, bg.totalEnemies);
	}

	[Fact]
	public void PowerUpsGiveABombRepairAndFasterFire()
	{
		background bg = Play.Start(1);
		heroe hero = bg.myHero;
		Transform pr = bg.nEne.GetComponent<enemy>().nPowerU;
		Vector3 at = hero.transform.position;
		// Each power-up is spawned on the hero, so one frame picks it up. Type 1 adds a bomb, 5
		// takes life from 10 to 26, 2 takes it from 45 to 50, and 4 sets doubleSpd to 300.
		Play.Spawn<powerUp>(pr, at.x, at.y).init(1);
		Host.Frame();
		Assert.Equal(2, bg.nBombs);
		Assert.Equal("2", bg.elPanel.bombsTxt.text);

		hero.life = 10;
		Play.Spawn<powerUp>(pr, at.x, at.y).init(5);
		Host.Frame();
		Assert.Equal(26, hero.life);
		hero.life = 45;
		Play.Spawn<powerUp>(pr, at.x, at.y).init(2);
		Host.Frame();
		Assert.Equal(50, hero.life);

		Play.Spawn<powerUp>(pr, at.x, at.y).init(4);
		Host.Frame();
		Assert.Equal(300, Play.Get<int>(hero, "doubleSpd"));
		Assert.Equal(0, Play.Count("powerUp(Clone)"));
	}

	[Fact]
	public void PageScrollsWrapsAndGetsDecorations()
	{
		background bg = Play.Start(1);
		// 568 is half of the host's 1136-pixel height, so ScreenPointToRay maps one pixel to one
		// world unit: 640 wide and 1136 high.
		Assert.Equal(568, Camera.main.orthographicSize);
		int decorations = Play.Count("backObj(Clone)");
		float y = bg.transform.position.y;
		Host.Frame();
		// The page scrolls down by 1 each frame.
		Assert.Equal(y - 1, bg.transform.position.y);

		// From -567 one frame reaches -568. The next frame puts the page at 568, a full 1136
		// higher.
		bg.transform.position = new Vector3(0, -567, 10);
		Host.Frame();
		Assert.Equal(-568, bg.transform.position.y);
		Host.Frame();
		Assert.Equal(568, bg.transform.position.y);
		Play.Frames(150);
		Assert.True(Play.Count("backObj(Clone)") > decorations);
	}

	[Theory]
	[InlineData(1, "levelSel")]
	[InlineData(31, "levelSel2")]
	[InlineData(100, "levelSel")]
	public void KillLoadsTheLevelMapOfTheMode(int level, string scene)
	{
		background bg = Play.Start(level);
		// kill shows the loading screen at once. Host.LoadedLevel only changes at the end of the
		// following frame, when Host.Frame applies the deferred Application.LoadLevel. By then the
		// music object has the menu clip.
		bg.kill();
		Assert.True(GameObject.Find("loadingMC").activeSelf);
		Host.Frame();
		Assert.Equal(scene, Host.LoadedLevel);
		Assert.Equal(musicScript.Instance.menuM, musicScript.Instance.GetComponent<AudioSource>().clip);
	}
}
