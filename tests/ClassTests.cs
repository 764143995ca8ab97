/*
 * xUnit facts that start a level, place bullets or coins by hand on top of enemies or the hero,
 * run frames through Host, and read the outcome from public fields and, through Play.Get, from
 * fields looked up by name. Hits come from the host's frame loop. On the first frame two boxes
 * overlap, the scripts of both objects get OnTriggerEnter and then OnTriggerStay. Anything passed
 * to Destroy is removed at the end of that same frame, so one Host.Frame is enough to see a hit
 * and its bullet gone.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules carried by the classes that were missing: bullet, coin and panel.</summary>
public class ClassTests
{
	[Fact]
	public void HeroBulletHurtsAnEnemyWithItsWeaponsEffectAndGoes()
	{
		background bg = Play.Start(1);
		// Each bullet below is placed at its enemy's exact position, so their boxes overlap on the
		// first frame whatever their sizes.
		bg.creaEnemy(7, -100, 300, 0);
		bg.creaEnemy(7, 100, 300, 0);
		enemy[] foes = System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("Enemy"), o => o.GetComponent<enemy>());
		// Weapon 4 freezes and weapon 6 burns.
		Play.Spawn<bullet>(bg.myHero.nBullet, -100, 300).init(4, 0, 0, 0);
		Play.Spawn<bullet>(bg.myHero.nBullet, 100, 300).init(6, 0, 0, 0);
		Host.Frame();

		// Weapon n's damage is read at index n - 1. Weapon 4 takes wepDmg[3] off the enemy's 45,
		// and weapon 6 takes wepDmg[5].
		Assert.Equal(45 - data.wepDmg[3], Play.Get<int>(foes[0], "mylife"));
		Assert.Equal(200, Play.Get<int>(foes[0], "congelandose"));
		Assert.Equal(45 - data.wepDmg[5], Play.Get<int>(foes[1], "mylife"));
		Assert.Equal(0, Play.Get<int>(foes[1], "congelandose"));
		Assert.Equal(200, Play.Get<int>(foes[1], "ardiendo"));
		// No bullet is left after one frame because the deferred Destroy is swept at the end of
		// that frame; the two hit effects are clones made in the same frame.
		Assert.Equal(0, Play.Count("bullet(Clone)"));
		Assert.Equal(2, Play.Count("bulletHit(Clone)"));
	}

	[Fact]
	public void EnemyBulletHurtsTheHero()
	{
		background bg = Play.Start(1);
		heroe hero = bg.myHero;
		bullet shot = Play.Spawn<bullet>(hero.nBullet, hero.transform.position.x, hero.transform.position.y + 30);
		// With 7 in the last argument the hero is left at 43; the bomb and volley tests pass the
		// enemy bullet's damage in the same place.
		shot.init(1, 0, 1, 7);
		Assert.Equal("EnemyBullet", shot.gameObject.tag);
		Host.Frame();

		Assert.Equal(43, hero.life);
		Assert.Equal(0, Play.Count("bullet(Clone)"));
	}

	[Fact]
	public void CoinInMagnetRangeReachesTheHeroAndPaysOnce()
	{
		background bg = Play.Start(1);
		heroe hero = bg.myHero;
		// The coin starts 200 to the right of the hero and 300 above it and must be drawn in. The
		// test waits for it to vanish, then runs five more frames so that paying twice would show.
		Play.Spawn<coin>(bg.nEne.GetComponent<enemy>().nCoin, hero.transform.position.x + 200, hero.transform.position.y + 300).init(bg, 5);
		Play.Until(() => Play.Count("coin(Clone)") == 0, 200);
		Play.Frames(5);

		Assert.Equal(5, hero.coins);
	}

	[Fact]
	public void CoinOutOfMagnetRangeFalls()
	{
		background bg = Play.Start(31);
		// Level 31 stays paused until this tap, as the pro level test shows, so the coin only
		// moves once play resumes.
		GameScene.Tap(0, -300);
		heroe hero = bg.myHero;
		coin c = Play.Spawn<coin>(bg.nEne.GetComponent<enemy>().nCoin, 200, 400);
		c.init(bg, 5);
		Play.Frames(60);

		Assert.True(c.transform.position.y < 400);
		Assert.Equal(0, hero.coins);
	}

	[Fact]
	public void PanelInitBecomesElPanelAndShowsTheBombs()
	{
		background bg = Play.Start(1);
		// Find returns only an active object that is not destroyed, so the panel clone must be
		// live in the scene.
		panel p = GameObject.Find("panel(Clone)").GetComponent<panel>();

		Assert.Same(p, bg.elPanel);
		// One bomb at the start: the bomb test brings it to 0, and the bomb power-up raises it to
		// 2.
		Assert.Equal("1", p.bombsTxt.text);
		Assert.False(p.pauseScreen.activeSelf);
	}
}
