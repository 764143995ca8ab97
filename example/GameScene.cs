// The host's part: the game scene as its scene file would hold it. It builds the objects and the
// prefabs with their fields wired, and blank placeholder art of a plain size, then loads the scene.
using System.Reflection;
using UnityEngine;

public static class GameScene
{
	/// <summary>A blank placeholder: a material with an empty texture of that size.</summary>
	public static Material Art(int w, int h) => new Material { mainTexture = new Texture2D(w, h) };

	static Material[] Arts(int count, int w, int h)
	{
		var arts = new Material[count];
		for (int i = 0; i < count; i++) arts[i] = Art(w, h);
		return arts;
	}

	/// <summary>An object with its art, a box of that size when box is set, and a parent if given.</summary>
	static GameObject Obj(string name, float x, float y, float z, int w, int h, bool box, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(w, 1, h);
		go.AddComponent<Renderer>().material = Art(w, h);
		if (box) go.AddComponent<Collider>();
		return go;
	}

	/// <summary>Sets every empty Material and AudioClip field of a script to a blank placeholder.</summary>
	static T Blank<T>(T script, int w, int h) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.GetValue(script) == null && f.FieldType == typeof(Material)) f.SetValue(script, Art(w, h));
			else if (f.GetValue(script) == null && f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
		return script;
	}

	static Transform Prefab(GameObject go) => Host.Prefab(go).transform;

	/// <summary>Puts the finger down (or lifts it) at a point of the world, on the 640x1136 screen.</summary>
	public static void Touch(bool down, float x, float y)
	{
		Host.Pointer(down, x + 320, y + 568);
	}

	/// <summary>A press and a release on a point, one frame each.</summary>
	public static void Tap(float x, float y)
	{
		Touch(true, x, y);
		Host.Frame();
		Touch(false, x, y);
		Host.Frame();
	}

	/// <summary>Builds the game scene for the level the map chose, and loads it.</summary>
	public static background Build(int level, int seed = 1)
	{
		Host.Reset();
		Host.Seed(seed);
		levelSelect.levelNum = level;

		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		Obj("loadingMC", 0, 0, -9, 640, 1136, false);
		GameObject pro = Obj("proStartMc", 0, 0, -6, 640, 1136, true);
		Obj("butContinuePro", 0, -300, -7, 300, 100, true, pro);
		new GameObject("faceM").AddComponent<FacebookManager>();
		new GameObject("BatchUnityPlugin").AddComponent<Batch.BatchPlugin>();
		new GameObject("storeM").AddComponent<appStoreManager>();
		var music = new GameObject("musicM");
		music.AddComponent<AudioSource>();
		Blank(music.AddComponent<musicScript>(), 0, 0);

		Transform explo = Prefab(Obj("explosion", 0, 0, -1, 100, 100, false));
		explo.gameObject.AddComponent<explosion>();
		Transform hit = Prefab(Obj("bulletHit", 0, 0, -1, 20, 20, false));
		hit.gameObject.AddComponent<bulletHit>();
		GameObject sh = Obj("shadow", 0, 0, 0.5f, 60, 60, false);
		Blank(sh.AddComponent<shadow>(), 60, 60);
		Transform shadowPr = Prefab(sh);

		GameObject bu = Obj("bullet", 0, 0, 0, 10, 20, true);
		bullet bs = bu.AddComponent<bullet>();
		bs.heroImgs = Arts(22, 8, 20);
		bs.eneImgs = Arts(13, 12, 12);
		bs.nHit = hit;
		Transform bulletPr = Prefab(bu);

		GameObject co = Obj("coin", 0, 0, 0.01f, 20, 20, true);
		co.AddComponent<coin>();
		Transform coinPr = Prefab(co);
		GameObject pu = Obj("powerUp", 0, 0, 0, 36, 36, true);
		Blank(pu.AddComponent<powerUp>(), 36, 36);
		Transform powerPr = Prefab(pu);

		GameObject he = Obj("heroC", 0, 0, 0, 80, 80, true);
		heroe hs = Blank(he.AddComponent<heroe>(), 80, 80);
		hs.nShadow = shadowPr;
		hs.nExplo = explo;
		hs.nBullet = bulletPr;
		Transform heroPr = Prefab(he);

		GameObject en = Obj("enemy", 0, 0, 0, 50, 50, true);
		enemy es = Blank(en.AddComponent<enemy>(), 50, 50);
		es.nBullet = bulletPr;
		es.nExplo = explo;
		es.nShadow = shadowPr;
		es.nPowerU = powerPr;
		es.nCoin = coinPr;
		Transform enemyPr = Prefab(en);

		GameObject bo = Obj("backObj", 0, 0, 5, 100, 100, false);
		Blank(bo.AddComponent<backObj>(), 120, 90);
		Transform backObjPr = Prefab(bo);

		var pa = new GameObject("panel");
		panel ps = pa.AddComponent<panel>();
		Obj("butPause", 260, 500, -4, 80, 80, true, pa);
		Obj("butBomb", -250, -500, -4, 100, 100, true, pa);
		ps.bombsTxt = Obj("bombsTxt", -250, -560, -4, 40, 30, false, pa).AddComponent<TextMesh>();
		ps.pauseScreen = Obj("pauseScreen", 0, 0, -3, 640, 1136, false, pa);
		ps.loseMsg = Obj("loseMsg", 0, 200, -3, 400, 100, false, pa);
		ps.loseMsg.SetActive(false);
		Transform panelPr = Prefab(pa);

		var gs = new GameObject("gameStart");
		gs.AddComponent<gameStart>();
		Transform gameStartPr = Prefab(gs);

		var wd = new GameObject("winDiag");
		winDiag ws = wd.AddComponent<winDiag>();
		ws.butFace = Obj("butFace", -150, -100, -6, 250, 80, true, wd);
		ws.butContinue = Obj("butContinue", 150, -100, -6, 250, 80, true, wd);
		Transform winPr = Prefab(wd);

		var ld = new GameObject("loseDiag");
		loseDiag ls = ld.AddComponent<loseDiag>();
		ls.butVideo = Obj("butVideo", 0, 100, -6, 250, 80, true, ld);
		ls.butQuickRev = Obj("butQuickRev", 0, 0, -6, 250, 80, true, ld);
		ls.butBuyRev = Obj("butBuyRev", 0, -100, -6, 250, 80, true, ld);
		ls.butExit = Obj("butExit", 0, -200, -6, 250, 80, true, ld);
		Transform losePr = Prefab(ld);

		Transform bar = Prefab(Obj("bossBar", 0, 0, -2, 640, 20, false));
		var bosses = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Obj("boss" + (i + 1), 0, 0, 0, 260 + 40 * i, 180 + 20 * i, true);
			Component bc = i == 0 ? b.AddComponent<boss1>() : i == 1 ? b.AddComponent<boss2>() : b.AddComponent<boss3>();
			foreach ((string field, object value) in new (string, object)[] { ("nBullet", bulletPr), ("nShadow", shadowPr), ("nExplo", explo), ("nCoin", coinPr), ("bBar", bar) })
				bc.GetType().GetField(field).SetValue(bc, value);
			bosses[i] = Prefab(b);
		}

		GameObject back = Obj("backG", 0, 0, 10, 640, 2272, true);
		background bg = Blank(back.AddComponent<background>(), 640, 1136);
		bg.boss1Pr = bosses[0];
		bg.boss2Pr = bosses[1];
		bg.boss3Pr = bosses[2];
		bg.nExplo = explo;
		bg.nEne = enemyPr;
		bg.nHero = heroPr;
		bg.backB = backObjPr;
		bg.panelMC = panelPr;
		bg.gameSPr = gameStartPr;
		bg.newWinDiag = winPr;
		bg.newLoseDiag = losePr;

		Host.Load();
		return bg;
	}
}
