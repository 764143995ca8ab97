// The host's part: plays one level of the game scene with a finger held down and swept side to side.
// Usage: dotnet run --project example -- LEVEL   (1..15 normal, 16..18 boss, 31..45 pro, 100 endless)
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The level comes from the first argument and defaults to 1; a non-numeric argument makes
		// int.Parse throw.
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		background bg = GameScene.Build(level);
		// One frame before any input, so the scene's scripts get their Start calls first.
		Host.Frame();
		if (bg.proLevel == 1)
		{
			Console.WriteLine("Tapping butContinuePro");
			GameScene.Tap(0, -300);
		}
		int frame = 0;
		// The cap of 500000 frames ends a level whose gameEnd never leaves 0.
		while (bg.gameEnd == 0 && frame < 500000)
		{
			frame++;
			// The finger stays at y = -400 while x sweeps between -220 and 220, one sweep about
			// every 565 frames; at frame 141, sin(1.57) ≈ 1 gives x ≈ 220.
			GameScene.Touch(true, 220 * (float)Math.Sin(frame / 90.0), -400);
			Host.Frame();
			if (frame % 500 == 0) Report(bg, frame);
		}
		Report(bg, frame);
		// A win is judged only by an active winDiag clone still in the scene.
		bool won = GameObject.Find("winDiag(Clone)") != null;
		Console.WriteLine((won ? "WON" : bg.gameEnd == 1 ? "LOST" : "STILL PLAYING") + " level " + level + " after " + frame + " frames");
		// The finger is lifted and a frame runs before the final tap.
		GameScene.Touch(false, 0, 0);
		Host.Frame();
		Console.WriteLine("Tapping " + (won ? "butContinue" : "butExit"));
		if (won) GameScene.Tap(150, -100);
		else GameScene.Tap(0, -200);
		Console.WriteLine("Saved: cLvl " + PlayerPrefs.GetInt("cLvl", 0) + ", cLvl2 " + PlayerPrefs.GetInt("cLvl2", 0)
			+ ", money " + PlayerPrefs.GetInt("money", 0) + ", moneyPro " + PlayerPrefs.GetInt("moneyPro", 0));
		Console.WriteLine("Loaded scene: " + Host.LoadedLevel);
		return 0;
	}

	static void Report(background bg, int frame)
	{
		heroe hero = bg.myHero;
		Console.WriteLine("frame " + frame + ": life " + hero.life + ", coins " + hero.coins + ", bombs " + bg.nBombs
			+ ", killed " + bg.killedEnemies + "/" + bg.bornEnemies);
	}
}
