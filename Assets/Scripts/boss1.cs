/*
 * A boss enemy that descends from y 700 to y 300, then patrols sideways between x -175 and 175 on
 * each unpaused frame, firing bullet volleys on a frame countdown. Damage through hit lowers its
 * life, flashes its texture, slides a health bar and raises the firing phase at set life levels.
 * kill removes the boss, its shadow and its bar once. Only when k is 1, as hit passes it, does
 * kill also scatter coins and call winGame. A shadow object is moved each frame to the boss
 * position offset by +30,-30.
 */
using UnityEngine;
[System.Serializable]
public class boss1 : MonoBehaviour {
	public Transform nBullet;
	public Transform nShadow;
	public Transform nExplo;
	public Transform nCoin;
	public Transform bBar;
	public AudioClip hitSnd;
	public AudioClip dieSnd;
	public AudioClip shotSnd;
	public Transform newBullet;
	private background mainClass;
	private Transform myShadow;
	private float speed = 2;
	private float maxLife = 9500;
	private float mylife = 9500;
	/// <summary>
	/// Flash level: hit sets it, and Update lowers it by 7 per frame and turns it into a texture
	/// offset.
	/// </summary>
	private float brillo;
	private float myAngle;
	/// <summary>
	/// Guard so kill's teardown and rewards run once, even if hit or the game-end check calls kill
	/// again.
	/// </summary>
	private byte dead = 0;
	private int cexp = 2500;
	private int dir = 1;
	private int arrived = 0;
	private int shootPhase = 1;
	/// <summary>
	/// Frames left before the next volley; starting at 0 means the first volley fires on the first
	/// frame.
	/// </summary>
	private int shootTimer;
	private Transform bossBar;
	public void Start () {
	}
	public void init(background mainInstance){
		transform.Rotate(new Vector3(90,180,0));
		transform.Rotate(new Vector3(0,0,180),Space.World);
		mainClass = mainInstance;
		Vector3 pos = transform.position;
		pos.x = 0;
		transform.position = pos;
		pos = transform.position;
		pos.y = 700;
		transform.position = pos;
		// init must run before Update or hit, since both use mainClass, myShadow and bossBar,
		// which are only set here.
		myShadow = (Transform)Instantiate(nShadow,new Vector3(transform.position.x + 30,transform.position.y -30,0.5f),transform.rotation);
		myShadow.gameObject.GetComponent<shadow>().init(54);
		bossBar = (Transform)Instantiate(bBar,new Vector3(0,-446,-2),transform.rotation);
	}
	public void Update () {
		if(background.gPaused == 1) return;
		if(mainClass.gameEnd==1) kill(0);
		Vector3 pos;
		if(arrived==0){
			pos = transform.position;
			pos.y -= speed;
			transform.position = pos;
			// At speed 2 from y 700, the boss arrives after 200 frames.
			if(transform.position.y <=300){
				arrived = 1;
			}
		} else if(dir==1){
			pos = transform.position;
			pos.x -= speed;
			transform.position = pos;
			if(transform.position.x <= -175) dir = 2;
		} else {
			pos = transform.position;
			pos.x += speed;
			transform.position = pos;
			if(transform.position.x >= 175) dir = 1;
		}
		
		// The timer is reset to 50 and drops by one per frame, so phase 1 fires every 51 frames;
		// phases 2 and 3 fire every 41 and 31 frames.
		if(shootTimer == 0){
			if(shootPhase == 1){
				shootTimer = 50;
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(4,0,1,15);
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (shotSnd, Camera.main.transform.position); 
			} else if(shootPhase==2){
				shootTimer = 40;
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(2,0,1,11);
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x+95,transform.position.y -45,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(1,20,1,5);
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x-95,transform.position.y -45,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(1,-20,1,5);	
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (shotSnd, Camera.main.transform.position);			
			} else if(shootPhase==3){
				shootTimer = 30;
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(3,0,1,15);
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x-95,transform.position.y -45,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(2,30,1,8);
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x+95,transform.position.y -45,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(2,-30,1,8);
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (shotSnd, Camera.main.transform.position);
				
			}
		} else {
			shootTimer--;
		}
		
		myShadow.position = new Vector3(transform.position.x+30,transform.position.y -30,0.5f);
		myShadow.rotation = transform.rotation ;
		// Example: brillo 80 becomes 73, giving round(7.3)/8 = 0.875; after 12 frames it clamps to
		// 0 and the offset returns to 0.
		if(brillo>0){
			brillo-=7;
			if(brillo<0) brillo=0;
			renderer.material.mainTextureOffset = new Vector2((Mathf.Round(brillo/10))/8 ,0);	
		}
	}
	public void hit(int dmg, int effect){
		mylife-=dmg;
		if(musicScript.muted==0) AudioSource.PlayClipAtPoint (hitSnd, Camera.main.transform.position);
		brillo = 80;
		renderer.material.mainTextureOffset = new Vector2(1,0);
		// Maps life onto the bar's x: full life 9500 gives 0, 4750 gives -320 and 0 gives -640.
		int newx = -640 + Mathf.RoundToInt(640 * (mylife/maxLife));
		Vector3 barPos = bossBar.transform.position;
		barPos.x = newx;
		bossBar.transform.position = barPos;
		if(mylife<=0) kill(1);
		// Both checks run in this order, so life below 4300 ends in phase 3.
		if(mylife<8700) shootPhase = 2;
		if(mylife<4300) shootPhase = 3;
	}
	public void kill(byte k){
		if(dead==0){
			dead = 1;
			if(k==1){
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (dieSnd, Camera.main.transform.position);
				Instantiate(nExplo,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				// cexp/2 is integer division, so the float range is 1250 to 2500 and the result is
				// truncated to an int.
				int exps = (int)Random.Range(Mathf.Round(cexp/2),cexp);
				int qv = 1;
				// Trades many coins for fewer, larger ones: 2000 becomes 500 coins of value 4,
				// then 166 coins of value 12.
				if(exps > 15){
					exps = (int)Mathf.Round(exps/4);
					qv=4;
				}
				if(exps > 10){
					exps = (int)Mathf.Round(exps/3);
					qv*=3;
				}
				for(int f = 0;f<exps;f++){
					Transform newCoin = (Transform)Instantiate(nCoin,new Vector3(transform.position.x,transform.position.y,0.01f),transform.rotation);
					newCoin.GetComponent<coin>().init(mainClass,qv);
				}
				mainClass.winGame();
			}
			// Runs for k 0 (game end) as well as k 1, so the shadow and bar are always removed
			// with the boss.
			myShadow.gameObject.GetComponent<shadow>().kill();
			Destroy(bossBar.gameObject);
			Destroy(gameObject);
			Destroy(this);
		}
	}
	public void OnTriggerStay(Collider myTrigger){
		// Runs on every physics step that the hero's clone stays overlapping, so contact damage
		// repeats for as long as they touch.
		if(myTrigger.gameObject.name =="heroC(Clone)") myTrigger.gameObject.GetComponent<heroe>().hit(1);
	}
}
