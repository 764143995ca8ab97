/*
 * Drives the player's craft. init must run first: it picks a material, loads weapons, armor, coin
 * reach and cannon count from the data tables or stored prefs, and sets mainClass and myShadow,
 * which Update reads. Each frame a held mouse button is raycast into the scene. Hits on the pause,
 * bomb and continue colliders call into the background instance once per press, while other hits
 * set a point the craft eases toward. While the button is held, each cannon counts down its own
 * timer and fires a bullet at zero. hit calls kill when life runs out, which destroys the craft
 * and reports the loss.
 */
using System;
using UnityEngine;

[System.Serializable]
public class heroe : MonoBehaviour
{
	public Material img1;

	public Material img2;

	public Material img3;

	public Material img4;

	public Material img5;

	public Material img6;

	public Material img7;

	public Material img8;

	/// <summary>
	/// Loop counter shared by init and Update.
	/// </summary>
	private int j;

	public AudioClip wpn;

	public AudioClip coinG;

	public AudioClip dieSnd;

	public AudioClip hurtSnd;

	public AudioClip powerUpSnd;

	private background mainClass;

	/// <summary>
	/// Set to 1 at the first raycast hit of a press and back to 0 on release, so a button acts once
	/// per press.
	/// </summary>
	private byte pPulsado;

	private Ray ray;

	private RaycastHit raycastHit;

	private float xToGo;

	private float yToGo;

	private string oHitName;

	private float speed = 11;

	public Transform nShadow;

	public Transform nExplo;

	public Transform nBullet;

	public Transform newBullet;

	private Transform myShadow;

	private int shootingm = 1;

	/// <summary>
	/// Frame countdown for each cannon, indexed like heroWeapons.
	/// </summary>
	private int[] timeToShoot = new int[4];

	/// <summary>
	/// Frames of faster fire still left; it drops by one on each unpaused frame.
	/// </summary>
	private int doubleSpd;

	private int[] shootSpd = new int[] {10, 10, 10, 10};

	private byte killed;

	public int magnet = 550;

	private int numCanons = 1;

	private int[] heroWeapons = new int[4];

	public int coins;

	public int maxlife = 50;

	public int life = 50;

	private int dmgLevel = 1;

	private int coinLevel = 1;

	private int spdLevel = 1;

	private int armorLevel = 1;

	private int dmgNumber;

	public virtual void Start()
	{
		transform.Rotate(new Vector3(270, 0, 0), Space.World);
	}

	public virtual void init(int tipe, background mainInstance, int nlife)
	{
		switch (tipe)
		{
			case 1:
				renderer.material = img1;

				break;
			case 2:
				renderer.material = img2;

				break;
			case 3:
				renderer.material = img3;

				break;
			case 4:
				renderer.material = img4;

				break;
			case 5:
				renderer.material = img5;

				break;
			case 6:
				renderer.material = img6;

				break;
			case 7:
				renderer.material = img7;

				break;
			case 8:
				renderer.material = img8;

				break;
		}
		if (tipe == 8)
		{
			heroWeapons = new int[] {22, 22, 22, 22};
		}
		else
		{
			heroWeapons = PlayerPrefsX.GetIntArray("hWeapons", 1, 4);
		}
		// The data tables are indexed by tipe - 1, so tipe 1 reads entry 0.
		life = data.pArmor[tipe - 1];
		maxlife = life;
		if (nlife == 0)
		{
			// Only life is halved, not maxlife. The division is on integers, so a life of 51
			// becomes 25.
			life = Mathf.RoundToInt(life / 2);
		}
		magnet = data.pCoin[tipe - 1];
		numCanons = data.pSlots[tipe - 1];
		j = 0;
		while (j < numCanons)
		{
			// Weapon ids start at 1. A weapon speed of 10 gives 7 frames between shots.
			shootSpd[j] = (int)Mathf.Round(data.wepSpd[heroWeapons[j] - 1] * 0.7f);
			timeToShoot[j] = 0;

			j += 1;
		}
		mainClass = mainInstance;
		Vector3 scale = transform.localScale;
		// Sizes the quad to the pixel width and height of the chosen texture.
		scale.x = renderer.material.mainTexture.width;
		scale.z = renderer.material.mainTexture.height;
		transform.localScale = scale;
		Vector3 pos = transform.position;
		pos.x = 1;
		pos.y = 1;
		transform.position = pos;
		// The shadow is made once, so a later init reuses it.
		if (myShadow == null)
		{
			myShadow = (Transform)Instantiate(nShadow, new Vector3(transform.position.x + 30, transform.position.y - 30, 0.5f), transform.rotation);
		}
		if (tipe == 8)
		{
			myShadow.GetComponent<shadow>().init(57);
			// Runs after the table values are set and replaces life, maxlife, magnet and speed, so
			// for tipe 8 the halving from nlife is overwritten.
			this.setProStats();
		}
		else
		{
			myShadow.GetComponent<shadow>().init(tipe + 46);
		}
	}

	private void loadProStats()
	{
		dmgLevel = PlayerPrefs.GetInt("proDmgLvl", 1);
		coinLevel = PlayerPrefs.GetInt("proCoinLvl", 1);
		spdLevel = PlayerPrefs.GetInt("proSpdLvl", 1);
		armorLevel = PlayerPrefs.GetInt("proArmorLvl", 1);
	}

	private void setProStats()
	{
		this.loadProStats();
		if (spdLevel > 58)
		{
			spdLevel = 58;
		}
		// At level 1 this gives 316 damage, 73 magnet and 182 life. For other tipes dmgNumber
		// stays 0 when it is passed to bullets.
		dmgNumber = 300 + Mathf.RoundToInt(dmgLevel * 16);
		magnet = 55 + Mathf.RoundToInt(coinLevel * 18);
		speed = 11;
		life = 165 + Mathf.RoundToInt(armorLevel * 17);
		maxlife = life;
	}

	public virtual void getPowerUp(int t)
	{
		if (musicScript.muted == 0)
		{
			AudioSource.PlayClipAtPoint(powerUpSnd, Camera.main.transform.position);
		}
		switch (t)
		{
			case 1:
				mainClass.nBombs = mainClass.nBombs + 1;
				mainClass.elPanel.setBombs(mainClass.nBombs);

				break;
			case 2:
				// maxlife / 3 is integer division, so 50 heals 16, capped at maxlife.
				life = (int)(life + Mathf.Round(maxlife / 3));
				if (life > maxlife)
				{
					life = maxlife;
				}

				break;
			case 3:
				// Each pickup adds another 300 frames.
				doubleSpd += 300;

				break;
		}
	}

	public virtual void hit(int dmg)
	{
		// Once life is 0, later hits do nothing.
		if (life > 0)
		{
			life -= dmg;
			if (musicScript.muted == 0)
			{
				AudioSource.PlayClipAtPoint(hurtSnd, Camera.main.transform.position);
			}
			if (life <= 0)
			{
				life = 0;
				// kill destroys the object, but Unity carries out Destroy only at the end of the
				// frame, so the explosion can still read the transform.
				kill();
				if (musicScript.muted == 0)
				{
					AudioSource.PlayClipAtPoint(dieSnd, Camera.main.transform.position);
				}
				Instantiate(nExplo, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			}
		}
	}

	public virtual void kill()
	{
		if (killed == 0)
		{
			killed = 1;
			myShadow.GetComponent<shadow>().kill();
			Destroy(gameObject);
			Destroy(this);
			mainClass.loseGame();
		}
	}

	public virtual void hitCoin(int cant)
	{
		if (musicScript.muted == 0)
		{
			AudioSource.PlayClipAtPoint(coinG, Camera.main.transform.position);
		}
		this.coins = this.coins + cant;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out raycastHit))
			{
				if (pPulsado == 0)
				{
					oHitName = raycastHit.collider.name;
					// panel(Clone) counts as UI here but triggers nothing.
					if (oHitName == "butPause" || oHitName == "butBomb" || oHitName == "panel(Clone)" ||
					oHitName == "butContinuePro")
					{
						if (oHitName == "butPause")
						{
							if (mainClass.showProStartInfo == 0)
							{
								if (background.gPaused == 0)
								{
									background.gPaused = 1;
									mainClass.elPanel.pausar(1);
								}
								else
								{
									background.gPaused = 0;
									mainClass.elPanel.pausar(0);
								}
							}
						}
						else if (oHitName == "butBomb")
						{
							if (mainClass.showProStartInfo == 0)
							{
								mainClass.tiraBomba();
							}
						}
						else if (oHitName == "butContinuePro")
						{
							mainClass.startProGame();
						}
					}
					pPulsado = 1;
				}
				// Runs on every held frame, so dragging moves the target. proStartMc is skipped as
				// a target too.
				if (oHitName != "butPause" && oHitName != "butBomb" && oHitName != "panel(Clone)" &&
				oHitName != "butContinuePro" && oHitName != "proStartMc")
				{
					xToGo = raycastHit.point.x;
					// Adds 110 so the craft sits above the touch point.
					yToGo = raycastHit.point.y + 110;
				}
			}
		}
		else
		{
			pPulsado = 0;
		}
		// Comes after input handling so the pause button still works while paused.
		if (background.gPaused == 1)
		{
			return;
		}
		if (doubleSpd > 0)
		{
			doubleSpd -= 1;
		}
		// panel(Clone) is not excluded here, so holding over the panel still fires.
		if (Input.GetMouseButton(0) && oHitName != "butPause" && oHitName != "butBomb" && oHitName != "butContinuePro" &&
		oHitName != "proStartMc")
		{
			j = 0;
			while (j < numCanons)
			{
				if (timeToShoot[j] <= 0)
				{
					if (musicScript.muted == 0)
					{
						AudioSource.PlayClipAtPoint(wpn, Camera.main.transform.position);
					}
					// The cannon offset and angle tables are indexed by cannon count, then cannon.
					// Bullets spawn at the craft's top edge.
					newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x + data.canonAdjustments[numCanons - 1][j], transform.position.y + transform.localScale.z / 2, transform.position.z), transform.rotation);
					newBullet.GetComponent<bullet>().init(heroWeapons[j], data.canonRotations[numCanons - 1][j], 0, dmgNumber);
					if (doubleSpd > 0)
					{
						// Integer halving: 7 becomes 3.
						timeToShoot[j] = (int)Mathf.Round(shootSpd[j] / 2);
					}
					else
					{
						timeToShoot[j] = shootSpd[j];
					}
				}
				else
				{
					// The timer drops only on frames that don't fire, so a speed of 7 fires once
					// every 8 frames.
					timeToShoot[j] = timeToShoot[j] - 1;
				}

				j += 1;
			}
		}
		else
		{
			// Cooldowns keep running while not firing.
			j = 0;
			while (j < numCanons)
			{
				if (timeToShoot[j] > 0)
				{
					timeToShoot[j] = timeToShoot[j] - 1;
				}

				j += 1;
			}
		}
		// xToGo of 0 means no target yet. Each frame moves 1/speed of the remaining gap: 110 away
		// at speed 11 moves 10.
		if (xToGo != 0)
		{
			Vector3 pos = transform.position;
			pos.x = transform.position.x - (transform.position.x - xToGo) / speed;
			pos.y = transform.position.y - (transform.position.y - yToGo) / speed;
			transform.position = pos;
		}
		myShadow.position = new Vector3(transform.position.x + 30, transform.position.y - 30, 0.5f);
		myShadow.rotation = transform.rotation;
	}
}
