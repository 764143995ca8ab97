/*
 * A boss enemy with 65000 life that descends to y 300, then patrols between x -175 and 175, with a
 * trailing shadow, a hit flash and a health bar. One sweep angle, shared across volleys, steps
 * from -45 to 45 by 5 and aims one bullet per volley. Later phases add straight-down bullets
 * whenever the angle lands on certain multiples. Phase 3 also shifts the angle at random. kill
 * runs once; when k is 1 it divides the reward until at most 30 coins remain, each worth more.
 */
using UnityEngine;
[System.Serializable]
public class boss2 : MonoBehaviour {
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
	private float maxLife = 65000;
	private float mylife = 65000;
	private float brillo;
	private float myAngle;
	private byte dead = 0;
	private int cexp = 7900;
	private int dir = 1;
	private int arrived = 0;
	private int shootPhase = 1;
	private int shootTimer;
	/// <summary>
	/// The sweep angle persists across volleys and phase changes; only passing the upper bound of
	/// 45 wraps it back to -45.
	/// </summary>
	private int shootAngle = -45;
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
		myShadow = (Transform)Instantiate(nShadow,new Vector3(transform.position.x + 30,transform.position.y -30,0.5f),transform.rotation);
		myShadow.gameObject.GetComponent<shadow>().init(55);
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
		
		if(shootTimer == 0){
			if(shootPhase == 1){
				// A reset of 13 gives a volley every 14 frames; one sweep from -45 to 45 takes 19
				// shots.
				shootTimer = 13;
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(9,shootAngle,1,35);
				shootAngle +=5;
				if(shootAngle>45) shootAngle = -45;
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (shotSnd, Camera.main.transform.position); 
			} else if(shootPhase==2){
				shootTimer = 15;
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(9,shootAngle,1,25);
				shootAngle +=5;
				if(shootAngle>45) shootAngle = -45;
				// This is tested after the step, so the extra bullet fires at -45, -30, -15, 0,
				// 15, 30 and 45; in C#, -45 % 15 is 0.
				if((shootAngle%15)==0){
					newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
					newBullet.GetComponent<bullet>().init(11,0,1,80);
				}
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (shotSnd, Camera.main.transform.position);		
			} else if(shootPhase==3){
				// A reset of 10 gives a volley every 11 frames.
				shootTimer = 10;
				newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
				newBullet.GetComponent<bullet>().init(13,shootAngle,1,75);
				shootAngle +=5;
				if(shootAngle>45) shootAngle = -45;
				if((shootAngle%10)==0){
					newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
					newBullet.GetComponent<bullet>().init(11,0,1,95);
				}
				// Integer Random.Range excludes 20, so the offset runs from -10 to 9. It can push
				// the angle below -45, or off multiples of 5, which changes which later %10 and %5
				// checks pass.
				shootAngle+= -10 + Random.Range(0,20);
				// When the angle was a multiple of 5 before the offset, this holds only for
				// offsets of -10, -5, 0 or 5, which is 4 of the 20 values.
				if((shootAngle%5)==0){
					newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
					newBullet.GetComponent<bullet>().init(9,-15,1,55);
					newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
					newBullet.GetComponent<bullet>().init(9,0,1,55);
					newBullet = (Transform)Instantiate(nBullet,new Vector3(transform.position.x,transform.position.y -60,transform.position.z+0.1f),Quaternion.identity);
					newBullet.GetComponent<bullet>().init(9,15,1,55);
				}
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (shotSnd, Camera.main.transform.position);
				
			}
		} else {
			shootTimer--;
		}
		
		myShadow.position = new Vector3(transform.position.x+30,transform.position.y -30,0.5f);
		myShadow.rotation = transform.rotation ;
		if(brillo>0){
			brillo-=7;
			if(brillo<0) brillo=0;
			renderer.material.mainTextureOffset = new Vector2((Mathf.Round(brillo/10))/8 ,0);	
		}
	}
	public void hit(int dmg, int effect){
		mylife-=dmg;
		if(musicScript.muted==0) AudioSource.PlayClipAtPoint (hitSnd, Camera.main.transform.position);
		// Example: a flash of 50 falls 50, 43, ... 1 and then clamps to 0, lasting 8 frames; at 43
		// the offset is round(4.3)/8 = 0.5.
		brillo = 50;
		renderer.material.mainTextureOffset = new Vector2(1,0);
		// Full life gives x 0, 32500 gives -320 and 0 gives -640.
		int newx = -640 + Mathf.RoundToInt(640 * (mylife/maxLife));
		Vector3 barPos = bossBar.transform.position;
		barPos.x = newx;
		bossBar.transform.position = barPos;
		if(mylife<=0) kill(1);
		// The checks run in order, so life below 20000 ends in phase 3.
		if(mylife<45000) shootPhase = 2;
		if(mylife<20000) shootPhase = 3;
	}
	public void kill(byte k){
		if(dead==0){
			dead = 1;
			if(k==1){
				if(musicScript.muted==0) AudioSource.PlayClipAtPoint (dieSnd, Camera.main.transform.position);
				Instantiate(nExplo,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				// cexp/2 is integer division, so the draw falls between 3950 and 7900.
				int exps = (int)Random.Range(Mathf.Round(cexp/2),cexp);
				int qv = 1;
				if(exps > 15){
					exps = (int)Mathf.Round(exps/4);
					qv=4;
				}
				// Unlike a single division step, this repeats. For example, 6000 becomes 1500 at
				// value 4, then 500, 166 and 55, ending at 18 coins worth 324 each.
				while(exps>30){
					exps = (int)Mathf.Round(exps/3);
					qv*=3;
				}
				for(int f = 0;f<exps;f++){
					Transform newCoin = (Transform)Instantiate(nCoin,new Vector3(transform.position.x,transform.position.y,0.01f),transform.rotation);
					newCoin.GetComponent<coin>().init(mainClass,qv);
				}
				mainClass.winGame();
			}
			// Runs for a game-end kill too, so the shadow and bar never outlive the boss.
			myShadow.gameObject.GetComponent<shadow>().kill();
			Destroy(bossBar.gameObject);
			Destroy(gameObject);
			Destroy(this);
		}
	}
	public void OnTriggerStay(Collider myTrigger){
		// Applies contact damage on every physics step that the hero's clone stays inside the
		// trigger.
		if(myTrigger.gameObject.name =="heroC(Clone)") myTrigger.gameObject.GetComponent<heroe>().hit(1);
	}
}
