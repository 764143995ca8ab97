using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene is one per process, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Test helpers: the example's scene, frames, and a look at a script's private state.</summary>
static class Play
{
	/// <summary>Builds the level's scene and runs it until the waves may start.</summary>
	public static background Start(int level)
	{
		background bg = GameScene.Build(level);
		Frames(2);
		return bg;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Host.Frame();
	}

	/// <summary>Runs frames until the condition holds, at most max.</summary>
	public static void Until(Func<bool> done, int max = 30000)
	{
		for (int i = 0; i < max && !done(); i++) Host.Frame();
		Assert.True(done());
	}

	public static T Get<T>(object o, string field) =>
		(T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

	public static T Spawn<T>(Transform prefab, float x, float y) where T : Component =>
		((Transform)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity)).GetComponent<T>();

	public static int Count(string name) => GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == name)
		+ GameObject.FindGameObjectsWithTag("Enemy").Count(o => o.name == name) + GameObject.FindGameObjectsWithTag("EnemyBullet").Count(o => o.name == name);

	/// <summary>What the action writes to the log.</summary>
	public static string Log(Action action)
	{
		TextWriter old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(old); }
		return log.ToString();
	}
}
