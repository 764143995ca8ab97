/*
 * Sets up and runs one enemy ship in a top-down shooter. init turns a type number into stats,
 * material, size, firing pattern and flight path, and spawns a shadow that follows the ship.
 * Update then runs once per frame: it counts down slow and burn effects, fires volleys on a frame
 * timer, moves the ship along its path, fades the hit flash, and removes the ship once it leaves
 * the play area. hit and OnTriggerEnter apply damage. kill, guarded so it runs at most once, drops
 * loot, updates the shared counters on the background instance and destroys the ship and its
 * shadow.
 */
using UnityEngine;

public class enemy : MonoBehaviour {

	/// <summary>
	/// Materials for the 26 ship looks. Types 1 to 26 use the matching material, and higher types
	/// reuse them in cycles.
	/// </summary>
	public Material img1;
	public Material img2;
	public Material img3;
	public Material img4;
	public Material img5;
	public Material img6;
	public Material img7;
	public Material img8;
	public Material img9;
	public Material img10;
	public Material img11;
	public Material img12;
	public Material img13;
	public Material img14;
	public Material img15;
	public Material img16;
	public Material img17;
	public Material img18;
	public Material img19;
	public Material img20;
	public Material img21;
	public Material img22;
	public Material img23;
	public Material img24;
	public Material img25;
	public Material img26;

	/// <summary>
	/// Prefabs that are cloned at runtime: enemy bullet, explosion, shadow, power-up and coin.
	/// </summary>
	public Transform nBullet;
	public Transform nExplo;
	public Transform nShadow;
	public Transform nPowerU;
	public Transform nCoin;

	public AudioClip hitSnd;
	public AudioClip dieSnd; 
	public AudioClip shotSnd;	
	
	/// <summary>
	/// Holds the last bullet or power-up spawned, so it can be set up right after Instantiate.
	/// </summary>
	public Transform newBullet;
	
	private background mainClass;
			
	/// <summary>
	/// Shadow clone made in init. Update moves it every frame to sit 30 units right of and 30 units
	/// below the ship.
	/// </summary>
	private Transform myShadow;

	//Info variables
	private float speed=2;
	private int maxLife=100;
	private int mylife=100;
	/// <summary>
	/// Hit-flash level, set to 80 by hit and lowered by 7 per frame in Update.
	/// </summary>
	private float brillo;
	private float myAngle;
	
	/// <summary>
	/// Becomes 1 on the first kill call, so later calls in the same frame, before Destroy takes
	/// effect, do nothing.
	/// </summary>
	private byte dead;	
	
	/// <summary>
	/// Frames of slowdown left. While it is above zero, speed is half of trueSpeed.
	/// </summary>
	private int congelandose;
	/// <summary>
	/// Frames of burning left. Update deals damage every tenth frame of it.
	/// </summary>
	private int ardiendo;
	/// <summary>
	/// Speed saved before a slowdown halves it, and put back when congelandose reaches zero.
	/// </summary>
	private float trueSpeed;
	
	//Shot variables
	private int shotSpd;
	/// <summary>
	/// Damage carried by each bullet. A ramming hit deals three times this value.
	/// </summary>
	private int bDamage;
	
	/// <summary>
	/// Extra shots per volley: 0 gives single shots, and 3 gives four shots in a row.
	/// </summary>
	private int rafaga;
	private int rafCount;
	
	/// <summary>
	/// Basis for coin loot, scaled in init and split into coins in kill.
	/// </summary>
	private int cexp;
	/// <summary>
	/// Aim spread in degrees for tipoD 1. Zero means the enemy fires along its heading instead of
	/// at the hero.
	/// </summary>
	private int acc;
	/// <summary>
	/// Frames left until the next shot.
	/// </summary>
	private int shotTimer;
	
	/// <summary>
	/// Flight path chosen in init and followed in Update.
	/// </summary>
	private int trayectoria;
	/// <summary>
	/// Side direction, +1 or -1. On path 3 it sets the drift direction, and on paths 5 to 8 it sets
	/// the turn direction.
	/// </summary>
	private int lado;
	/// <summary>
	/// On path 3, the number of frames per drift leg. On paths 5 to 8, the heading that ends a full
	/// loop.
	/// </summary>
	private int originalR;
	/// <summary>
	/// Frame counter: drift-leg progress on path 3, hover time on path 4, and straight-flight
	/// frames on paths 5 to 8.
	/// </summary>
	private int contG;
	
	/// <summary>
	/// Firing pattern: 1 fires a single bullet, 2 fires a pair at ±15 degrees, and 3 fires three
	/// bullets at -25, 0 and +25 degrees.
	/// </summary>
	private int tipoD=1;

	/// <summary>
	/// Type number as passed to init, before any remapping.
	/// </summary>
	public int tipoEne;
	/// <summary>
	/// Type number after init's remapping, which for some types above 46 differs from tipoEne.
	/// </summary>
	public int tipoEne2;
	
	public void Start () {
        // Applies a fixed orientation once, on top of the heading rotation that init applies
        // around world Z.
        transform.Rotate(new Vector3(90, 180, 0));
	}
	
	/// <summary>
	/// Set only one axis of the scale, leaving the others as they are. X and Z are the ship's width
	/// and length in world units.
	/// </summary>
	private void setScaleX(float v){
		Vector3 s=transform.localScale;
		s.x=v;
		transform.localScale=s;
	}
	
	private void setScaleZ(float v){
		Vector3 s=transform.localScale;
		s.z=v;
		transform.localScale=s;
	}
	
	/// <summary>
	/// Shift the ship along one world axis by d units. Update calls these once per frame with the
	/// current speed.
	/// </summary>
	private void moveX(float d){
		Vector3 p=transform.position;
		p.x=transform.position.x+d;
		transform.position=p;
	}
	
	private void moveY(float d){
		Vector3 p=transform.position;
		p.y=transform.position.y+d;
		transform.position=p;
	}
	
	//Función que inicializa el enemigo, y configura los daños
	public void init(int img,background mainInstance,int tr){
		// init must run right after Instantiate, because Update relies on mainClass, myShadow and
		// the stats set here. The long chain picks base stats by type. Types 27 to 46 reuse
		// materials 1 to 20 with higher stats, and types 47 to 92 reuse them again before the
		// bonus below. Any other number matches no branch, so the field initialisers stay (speed
		// 2, life 100, shotSpd 0).
		trayectoria=tr;
		gameObject.tag="Enemy";
		tipoEne=img;
		if(img==1){
			renderer.material = img1;
			setScaleX(42);
			setScaleZ(51);
			speed=1.5f;
			mylife=5;
			cexp=2;
			bDamage=1;
			// The float from Random.Range is truncated, so 15f to 18f mostly yields 15, 16 or 17.
			shotSpd=(int)Random.Range(15f,18f);
		}else if(img==2){
			renderer.material = img2;
			setScaleX(27);
			setScaleZ(55);
			speed=1;
			mylife=8;
			shotSpd=(int)Random.Range(12f,19f);
			cexp=2;
			bDamage=2;
		}else if(img==3){
			renderer.material = img3;
			setScaleX(34);
			setScaleZ(60);
			speed=1;
			mylife=15;
			acc=15;
			shotSpd=(int)Random.Range(9f,23f);
			cexp=3;
			bDamage=1;
			rafaga=1;
		}else if(img==4){
			renderer.material = img4;
			setScaleX(52);
			setScaleZ(51);
			speed=1;
			mylife=23;
			acc=15;
			shotSpd=(int)Random.Range(9f,13f);
			cexp=7;
			bDamage=2;
			rafaga=2;
		}else if(img==5){
			renderer.material = img5;
			setScaleX(22);
			setScaleZ(81);
			speed=1;
			mylife=27;
			acc=15;
			shotSpd=(int)Random.Range(8f,16f);
			cexp=10;
			bDamage=2;
			rafaga=1;
		}else if(img==6){
			renderer.material = img6;
			setScaleX(50);
			setScaleZ(51);
			speed=1;
			mylife=33;
			acc=15;
			shotSpd=(int)Random.Range(7f,14f);
			cexp=12;
			bDamage=5;
			rafaga=2;
		}else if(img==7){
			renderer.material = img7;
			setScaleX(50);
			setScaleZ(36);
			speed=1;
			mylife=45;
			shotSpd=(int)Random.Range(7f,10f);
			cexp=15;
			bDamage=5;
			rafaga=1;
		}else if(img==8){
			renderer.material = img8;
			setScaleX(53);
			setScaleZ(81);
			speed=1.5f;
			mylife=55;
			shotSpd=(int)Random.Range(6f,15f);
			cexp=19;
			bDamage=8;
		}else if(img==9){
			renderer.material = img9;
			setScaleX(35);
			setScaleZ(36);
			speed=1;
			mylife=70;
			shotSpd=(int)Random.Range(4f,20f);
			cexp=22;
			bDamage=11;
			rafaga=1;
		}else if(img==10){
			renderer.material = img10;
			setScaleX(49);
			setScaleZ(47);
			speed=0.5f;
			mylife=100;
			acc=15;
			shotSpd=(int)Random.Range(6f,9f);
			cexp=27;
			bDamage=13;
			rafaga=2;
		}else if(img==11){
			renderer.material = img11;
			setScaleX(98);
			setScaleZ(65);
			speed=2;
			mylife=120;
			shotSpd=(int)Random.Range(4f,12f);
			cexp=32;
			bDamage=15;
			rafaga=1;
		}else if(img==12){
			renderer.material = img12;
			setScaleX(38);
			setScaleZ(54);
			speed=1;
			mylife=85;
			shotSpd=(int)Random.Range(5f,8f);
			cexp=35;
			bDamage=7;
			rafaga=2;
		}else if(img==13){
			renderer.material = img13;
			setScaleX(33);
			setScaleZ(50);
			speed=0.7f;
			mylife=150;
			acc=10;
			shotSpd=(int)Random.Range(5f,7f);
			cexp=40;
			bDamage=15;
			rafaga=2;
		}else if(img==14){
			renderer.material = img14;
			setScaleX(47);
			setScaleZ(48);
			speed=1.5f;
			mylife=190;
			shotSpd=(int)Random.Range(3f,8f);
			cexp=45;
			bDamage=20;
			rafaga=1;
		}else if(img==15){
			renderer.material = img15;
			setScaleX(67);
			setScaleZ(45);
			speed=1.8f;
			mylife=170;
			shotSpd=(int)Random.Range(7f,10f);
			cexp=50;
			bDamage=15;
			rafaga=2;
		}else if(img==16){
			renderer.material = img16;
			setScaleX(58);
			setScaleZ(60);
			speed=2;
			mylife=200;
			shotSpd=(int)Random.Range(4f,7f);
			cexp=53;
			bDamage=20;
			rafaga=0;
		}else if(img==17){
			renderer.material = img17;
			setScaleX(83);
			setScaleZ(69);
			speed=2;
			mylife=250;
			shotSpd=(int)Random.Range(3f,6f);
			cexp=55;
			bDamage=16;
			rafaga=1;
		}else if(img==18){
			renderer.material = img18;
			setScaleX(68);
			setScaleZ(55);
			speed=1.5f;
			acc=15;
			mylife=300;
			cexp=60;
			bDamage=20;
			shotSpd=(int)Random.Range(3f,6f);
			rafaga=1;
		}else if(img==19){
			renderer.material = img19;
			setScaleX(48);
			setScaleZ(44);
			speed=1.8f;
			mylife=300;
			shotSpd=(int)Random.Range(3f,7f);
			cexp=65;
			bDamage=21;
			rafaga=0;
		}else if(img==20){
			renderer.material = img20;
			setScaleX(35);
			setScaleZ(36);
			speed=1;
			mylife=400;
			shotSpd=(int)Random.Range(3f,9f);
			cexp=70;
			bDamage=21;
			rafaga=2;
		}else if(img==21){
			renderer.material = img21;
			setScaleX(35);
			setScaleZ(40);
			speed=1;
			mylife=450;
			shotSpd=(int)Random.Range(5f,11f);
			cexp=75;
			bDamage=18;
			rafaga=1;
			acc=15;
		}else if(img==22){
			renderer.material = img22;
			setScaleX(70);
			setScaleZ(51);
			speed=2;
			mylife=500;
			shotSpd=(int)Random.Range(3f,10f);
			cexp=80;
			bDamage=21;
			rafaga=1;
		}else if(img==23){
			renderer.material = img23;
			setScaleX(98);
			setScaleZ(72);
			speed=1.3f;
			mylife=700;
			shotSpd=3;
			cexp=90;
			bDamage=25;
			rafaga=1;
		}else if(img==24){
			renderer.material = img24;
			setScaleX(82);
			setScaleZ(56);
			speed=1;
			mylife=800;
			shotSpd=(int)Random.Range(3f,12f);
			cexp=90;
			bDamage=19;
			rafaga=1;
			acc=15;
		}else if(img==25){
			renderer.material = img25;
			setScaleX(98);
			setScaleZ(69);
			speed=1;
			mylife=850;
			shotSpd=(int)Random.Range(3f,9f);
			cexp=90;
			bDamage=28;
			rafaga=1;
		}else if(img==26){
			renderer.material = img26;
			setScaleX(107);
			setScaleZ(87);
			speed=1;
			mylife=900;
			shotSpd=(int)Random.Range(2f,9f);
			cexp=80;
			bDamage=29;
			rafaga=2;
		}else if(img==27){
			// From here the same looks return with much larger life and damage values.
			renderer.material = img1;
			setScaleX(42);
			setScaleZ(51);
			speed = 2;
			mylife = 900;
			cexp = 80;
			shotSpd = (int)Random.Range (3f, 9f);
			bDamage = 23;	
			rafaga = 2;
		}else if(img==28){
			renderer.material = img2;
			setScaleX(27);
			setScaleZ(55);
			speed = 1;
			mylife = 1200;
			shotSpd= (int)Random.Range (4f, 10f);
			cexp = 90;
			bDamage = 25;
			rafaga=2;
		}else if(img==29){
			renderer.material = img3;
			setScaleX(34);
			setScaleZ(60);
			speed= 1;
			mylife = 1400;
			shotSpd= (int)Random.Range (3f, 11f);
			cexp= 123;
			bDamage= 30;
			rafaga=2;
		}else if(img==30){
			renderer.material = img4;
			setScaleX(52);
			setScaleZ(51);
			speed= 1;
			mylife= 1300;
			shotSpd= (int)Random.Range (4f, 10f);
			cexp= 95;
			bDamage= 15;
			rafaga=	1;
			acc = 15;
		} else if (img == 31) {
			renderer.material = img5;
			setScaleX(22);
			setScaleZ(81);
			speed = 1;
			mylife = 1500;
			shotSpd = (int)Random.Range (5f, 11f);
			cexp = 100;
			bDamage = 42;
			rafaga = 1;
		} else if (img == 32) {
			renderer.material = img6;
			setScaleX(50);
			setScaleZ(51);
			speed = 2;
			mylife = 1600;
			shotSpd = (int)Random.Range (3f, 11f);
			cexp = 110;
			bDamage = 45;
			rafaga = 2;
		} else if (img == 33) {
			renderer.material = img7;
			setScaleX(50);
			setScaleZ(36);
			speed = 1;
			mylife = 1800;
			shotSpd = (int)Random.Range (3f, 11f);
			cexp = 195;
			bDamage = 8;
			rafaga = 3;
		} else if (img == 34) {
			renderer.material = img8;
			setScaleX(53);
			setScaleZ(81);
			speed = 1.8f;
			mylife = 1500;
			shotSpd = (int)Random.Range (3f, 11f);
			cexp = 120;
			bDamage = 35;
			rafaga = 2;
		} else if (img == 35) {
			renderer.material = img9;
			setScaleX(35);
			setScaleZ(36);
			speed = 1;
			mylife = 2100;
			shotSpd = (int)Random.Range (6f, 17f);
			cexp = 190;
			bDamage = 38;
			acc = 15;
			rafaga = 0;
		} else if (img == 36) {
			renderer.material = img10;
			setScaleX(49);
			setScaleZ(47);
			speed = 1.6f;
			mylife = 2400;
			shotSpd = (int)Random.Range (5f, 13f);
			cexp = 195;
			bDamage = 43;
			rafaga = 1;
		} else if (img == 37) {
			renderer.material = img11;
			setScaleX(98);
			setScaleZ(65);
			speed = 1.5f;
			mylife = 2700;
			shotSpd = (int)Random.Range (2f, 10f);
			cexp = 180;
			bDamage = 48;
			rafaga = 2;
		} else if (img == 38) {
			renderer.material = img12;
			setScaleX(38);
			setScaleZ(54);
			speed = 1;
			mylife = 2800;
			shotSpd = (int)Random.Range (3f, 6f);
			cexp = 195;
			bDamage = 50;
			rafaga = 1;
			acc = 25;
		} else if (img == 39) {
			renderer.material = img13;
			setScaleX(33);
			setScaleZ(50);
			speed = 1.5f;
			mylife = 2900;
			shotSpd = (int)Random.Range (2f, 7f);
			cexp = 250;
			bDamage = 57;
			rafaga = 1;
		} else if (img == 40) {
			renderer.material = img14;
			setScaleX(47);
			setScaleZ(48);
			speed = 1.3f;
			mylife = 3200;
			shotSpd = (int)Random.Range (2f, 7f);
			cexp = 220;
			bDamage = 40;
			rafaga = 1;
		} else if (img == 41) {
			renderer.material = img15;
			setScaleX(67);
			setScaleZ(45);
			speed = 1;
			mylife = 3300;
			shotSpd = (int)Random.Range (2f, 5f);
			cexp = 260;
			bDamage = 55;
			acc = 25;
			rafaga = 1;
		} else if (img == 42) {
			renderer.material = img16;
			setScaleX(58);
			setScaleZ(60);
			speed = 1;
			mylife = 3600;
			shotSpd = (int)Random.Range (3f, 8f);
			cexp = 300;
			bDamage = 55;
			rafaga = 1;
		} else if (img == 43) {
			renderer.material = img17;
			setScaleX(83);
			setScaleZ(69);
			speed = 1.4f;
			mylife = 4000;
			shotSpd = (int)Random.Range (2f, 7f);
			cexp = 350;
			bDamage = 65;
			rafaga = 2;
		} else if (img == 44) {
			renderer.material = img18; 
			setScaleX(68);
			setScaleZ(55);
			speed = 1;
			mylife = 4500;
			shotSpd = (int)Random.Range (5f, 10f);
			cexp = 380;
			bDamage = 45;
			acc = 10;
			rafaga = 2;
		} else if (img == 45) {
			renderer.material = img19;
			setScaleX(48);
			setScaleZ(44);
			speed = 1;
			mylife = 4900;
			shotSpd = (int)Random.Range (2f, 7f);
			cexp = 390;
			bDamage = 65;
			rafaga = 1;
		} else if (img == 46) {
			renderer.material = img20;
			setScaleX(35);
			setScaleZ(36);
			speed = 1;
			mylife = 5600;
			shotSpd = (int)Random.Range (2f, 7f);
			cexp = 405;
			bDamage = 75;
			rafaga= 1;
		} else if (img == 47) {
			renderer.material = img5;
			// For types 47 to 58, img is renumbered so that img-46 equals the number of the
			// material used. For example, type 47 uses img5 and becomes 51, so the shadow later
			// gets 5.
			img = 51;
            setScaleX(22); 
			setScaleZ(81);
			speed = 1.5f;
			mylife = 5;
			cexp = 402;
			bDamage = 71;
			shotSpd = (int)Random.Range (11f, 13f);
		} else if (img == 48) { 
			renderer.material = img1;
			img = 47;
			setScaleX(42);
			setScaleZ(51);
			speed=1;
			mylife=8;
			shotSpd=(int)Random.Range(8f,12f);
			// Setting tipoD replaces the single aimed shot with a fixed spread, and acc then has
			// no effect.
			tipoD=2;
			cexp=2;
			bDamage=2;
		}else if(img==49){
			renderer.material = img4;
			img = 50;
			setScaleX(52);
			setScaleZ(51);
			speed= 1;
			mylife= 15;
			acc=15;
			shotSpd=(int)Random.Range(3f,11f);
			cexp=3;
			bDamage=1;
			rafaga=	1;
		}else if(img==50){
			renderer.material = img3;
			img=49;
			setScaleX(34);
			setScaleZ(60);
			speed= 1;
			mylife= 23;
			acc=15;
			shotSpd=(int)Random.Range(3f,12f);
			tipoD=2;
			cexp=7;
			bDamage=2;
			rafaga=2;
		}else if(img==51){
			renderer.material = img2;
			img=48;
			setScaleX(27);
			setScaleZ(55);
			speed= 1;
			mylife= 27;
			acc=15;
			shotSpd=(int)Random.Range(4f,16f);
			cexp=10;
			bDamage=2;
			rafaga=1;
		}else if(img==52){
			renderer.material = img8;
			img=54;
			setScaleX(53);
			setScaleZ(81);
			speed= 1;
			mylife= 33;
			acc=15;
			tipoD=3;
			shotSpd=(int)Random.Range(7f,14f);
			cexp=12;
			bDamage=5;
			rafaga=2;
		}else if(img==53){
			renderer.material = img6;
			setScaleX(50);
			setScaleZ(51);
			speed= 1;
			mylife= 45;
			shotSpd=(int)Random.Range(3f,10f);
			cexp=15;
			bDamage=5;
			rafaga=1;
			img=52;
		}else if(img==54){
			renderer.material = img7;
			img=53;
			setScaleX(50);
			setScaleZ(36);
			speed= 1.5f;
			tipoD=2;
			mylife= 55;
			shotSpd=(int)Random.Range(3f,15f);
			cexp=19;
			bDamage=8;
		}else if(img==55){
			renderer.material = img11;
			img=57;
			setScaleX(98);
			setScaleZ(65);
			speed= 1;
			mylife= 70;
			shotSpd=(int)Random.Range(2f,20f);
			cexp=22;
			bDamage=11;
			rafaga=1;
		}else if(img==56){
			renderer.material = img12;
			img=58;
			setScaleX(38);
			setScaleZ(54);
			speed= 0.5f;
			tipoD=2;
			mylife= 100;
			acc=15;
			shotSpd=(int)Random.Range(1f,9f);
			cexp=27;
			bDamage=13;
			rafaga=2;
		}else if(img==57){
			renderer.material = img9;
			img=55;
			setScaleX(35);
			setScaleZ(36);
			speed= 2;
			mylife= 120;
			shotSpd=(int)Random.Range(2f,12f);
			cexp=32;
			bDamage=15;
			rafaga=1;
		}else if(img==58){
			renderer.material = img10;
			img=56;
			setScaleX(49);
			setScaleZ(47);
			speed= 1;
			mylife= 85;
			tipoD=3;
			shotSpd=(int)Random.Range(3f,8f);
			cexp=35;
			bDamage=7;
			rafaga=2;
		}else if(img==59){
			renderer.material = img13;
			setScaleX(33);
			setScaleZ(50);
			speed= 0.7f;
			mylife= 150;
			acc=10;
			shotSpd=(int)Random.Range(2f,7f);
			cexp=40;
			bDamage=15;
			rafaga=2;
		}else if(img==60){
			renderer.material = img14;
			setScaleX(47);
			setScaleZ(48);
			speed= 1.5f;
			mylife= 190;
			tipoD=3;
			shotSpd=(int)Random.Range(2f,8f);
			cexp=45;
			bDamage=20;
			rafaga=1;
		}else if(img==61){
			renderer.material = img15;
			setScaleX(67);
			setScaleZ(45);
			speed= 1.8f;
			mylife= 170;
			shotSpd=(int)Random.Range(3f,10f);
			cexp=50;
			bDamage=15;
			rafaga=2;
		}else if(img==62){
			renderer.material = img16;
			setScaleX(58);
			setScaleZ(60);
			speed= 2;
			mylife= 200;
			shotSpd=(int)Random.Range(2f,7f);
			cexp=53;
			bDamage=20;
			rafaga=0;
		}else if(img==63){
			renderer.material = img17;
			setScaleX(83);
			setScaleZ(69);
			speed= 2;
			mylife= 250;
			shotSpd=(int)Random.Range(3f,6f);
			cexp=55;
			bDamage=16;
			rafaga=1;
		}else if(img==64){
			renderer.material = img18;
			setScaleX(68);
			setScaleZ(55);
			speed= 1.5f;
			acc=15;
			mylife= 300;
			tipoD=2;
			cexp=60;
			bDamage=20;
			shotSpd=(int)Random.Range(3f,5f);
			rafaga=1;
		}else if(img==65){
			renderer.material = img19;
			setScaleX(48);
			setScaleZ(44);
			speed= 1.8f;
			mylife= 300;
			// Both bounds are 3, so this always gives 3.
			shotSpd=(int)Random.Range(3f,3f);
			cexp=65;
			bDamage=21;
			rafaga=0;
		}else if(img==66){
			renderer.material = img20;
			setScaleX(35);
			setScaleZ(36);
			speed= 1;
			mylife= 400;
			shotSpd=(int)Random.Range(3f,4f);
			cexp=70;
			bDamage=21;
			rafaga=2;
		}else if(img==67){
			renderer.material = img21;
			setScaleX(35);
			setScaleZ(40);
			speed= 1;
			mylife= 450;
			shotSpd=(int)Random.Range(5f,6f);
			cexp=75;
			bDamage=18;
			rafaga=1;
			acc=15;
		}else if(img==68){
			renderer.material = img22;
			setScaleX(70);
			setScaleZ(51);
			tipoD=3;
			speed= 2;
			mylife= 500;
			shotSpd=(int)Random.Range(3f,5f);
			cexp=80;
			bDamage=21;
			rafaga=1;
		}else if(img==69){
			renderer.material = img23;
			setScaleX(98);
			setScaleZ(72);
			speed= 1.3f;
			mylife= 700;
			shotSpd=3;
			cexp=90;
			bDamage=25;
			rafaga=1;
		}else if(img==70){
			renderer.material = img24;
			setScaleX(82);
			setScaleZ(56);
			speed= 1;
			mylife= 800;
			shotSpd=(int)Random.Range(3f,6f);
			cexp=90;
			bDamage=19;
			tipoD=3;
			rafaga=1;
			acc=15;
		}else if(img==71){
			renderer.material = img25;
			setScaleX(98);
			setScaleZ(69);
			speed= 1;
			mylife= 850;
			shotSpd=(int)Random.Range(3f,5f);
			cexp=90;
			bDamage=28;
			rafaga=1;
		}else if(img==72){
			renderer.material = img26;
			setScaleX(107);
			setScaleZ(87);
			speed= 1;
			tipoD=2;
			mylife= 900;
			shotSpd=(int)Random.Range(2f,4f);
			cexp=80;
			bDamage=29;
			rafaga=2;
		}else if(img==73){
			renderer.material = img1;
			setScaleX(42);
			setScaleZ(51);
			speed = 2;
			mylife = 900;
			cexp = 80;
			shotSpd = (int)Random.Range (3f, 5f);
			bDamage = 23;
			rafaga = 2;
		}else if(img==74){
			renderer.material = img2;
			setScaleX(27);
			setScaleZ(55);
			tipoD=2;
			speed= 1;
			mylife= 1200;
			shotSpd= (int)Random.Range(4f,5f);
			cexp= 90;
			bDamage= 25;
			rafaga=	2;
		}else if(img==75){
			renderer.material = img3;
			setScaleX(34);
			setScaleZ(60);
			speed= 1;
			mylife= 1400;
			shotSpd= (int)Random.Range(3f,6f);
			cexp= 123;
			bDamage= 30;
			rafaga=	2;
		}else if(img==76){
			renderer.material = img4;
			setScaleX(52);
			setScaleZ(51);
			speed= 1;
			mylife= 1300;
			shotSpd= (int)Random.Range(4f,7f);
			cexp= 95;
			bDamage= 15;
			rafaga=	1;
			acc = 15;
		}else if(img==77){
			renderer.material = img5;
			setScaleX(22);
			setScaleZ(81);
			speed= 1;
			mylife= 1500;
			shotSpd= (int)Random.Range(5f,6f);
			cexp= 100;
			bDamage= 42;
			rafaga= 1;
		}else if(img==78){
			renderer.material = img6;
			setScaleX(50);
			setScaleZ(51);
			speed= 2;
			mylife= 1600;
			shotSpd= (int)Random.Range(3f,6f);
			cexp= 110;
			tipoD=3;
			bDamage= 45;
			rafaga=	2;
		}else if(img==79){
			renderer.material = img7;
			setScaleX(50);
			setScaleZ(36);
			speed= 1;
			mylife= 1800;
			shotSpd= (int)Random.Range(3f,11f);
			cexp= 195;
			bDamage= 8;
			rafaga=	3;
		}else if(img==80){
			renderer.material = img8;
			setScaleX(53);
			setScaleZ(81);
			speed= 1.8f;
			mylife= 1500;
			shotSpd= (int)Random.Range(3f,11f);
			cexp= 120;
			bDamage= 35;
			rafaga=	2;
			tipoD=3;
		}else if(img==81){
			renderer.material = img9;
			setScaleX(35);
			setScaleZ(36);
			speed= 1;
			mylife= 2100;
			shotSpd= (int)Random.Range(6f,11f);
			cexp= 190;
			bDamage= 38;
			acc = 15;
			rafaga= 0;
		}else if(img==82){
			renderer.material = img10;
			setScaleX(49);
			setScaleZ(47);
			speed= 1.6f;
			tipoD=2;
			mylife= 2400;
			shotSpd= (int)Random.Range(5f,6f);
			cexp= 195;
			bDamage= 43;
			rafaga= 1;
		}else if(img==83){
			renderer.material = img11;
			setScaleX(98);
			setScaleZ(65);
			speed= 1.5f;
			tipoD=2;
			mylife= 2700;
			shotSpd= (int)Random.Range(2f,6f);
			cexp= 180;
			bDamage= 48;
			rafaga= 2;
		}else if(img==84){
			renderer.material = img12;
			setScaleX(38);
			setScaleZ(54);
			speed= 1;
			mylife= 2800;
			shotSpd= (int)Random.Range(3f,5f);
			cexp= 195;
			bDamage= 50;
			rafaga= 1;
			acc = 25;
		}else if(img==85){
			renderer.material = img13;
			setScaleX(33);
			setScaleZ(50);
			speed= 1.5f;
			mylife= 2900;
			shotSpd= (int)Random.Range(2f,5f);
			cexp= 250;
			tipoD=3;
			bDamage= 57;
			rafaga= 1;
		}else if(img==86){
			renderer.material = img14;
			setScaleX(47);
			setScaleZ(48);
			speed= 1.3f;
			mylife= 3200;
			shotSpd= (int)Random.Range(2f,5f);
			cexp= 220;
			bDamage= 40;
			rafaga= 1;
		}else if(img==87){
			renderer.material = img15;
			tipoD=3;	
			setScaleX(67);
			setScaleZ(45);
			speed= 1;
			mylife= 3300;
			shotSpd= (int)Random.Range(2f,5f);
			cexp= 260;
			bDamage= 55;
			acc = 25;
			rafaga= 1;
		}else if(img==88){
			renderer.material = img16;
			setScaleX(58);
			setScaleZ(60);
			speed= 1;
			mylife= 3600;
			shotSpd= (int)Random.Range(3f,5f);
			cexp= 300;
			bDamage= 55;
			rafaga= 1;
		}else if(img==89){
			renderer.material = img17;
			tipoD=2;
			setScaleX(83);
			setScaleZ(69);
			speed= 1.4f;
			mylife= 4000;
			shotSpd= (int)Random.Range(2f,6f);
			cexp= 350;
			bDamage= 65;
			rafaga= 2;
		}else if(img==90){
			renderer.material = img18;
			setScaleX(68);
			setScaleZ(55);
			speed= 1;
			mylife= 4500;
			tipoD=2;
			shotSpd= (int)Random.Range(5f,6f);
			cexp= 380;
			bDamage= 45;
			acc = 10;
			rafaga= 2;
		}else if(img==91){
			renderer.material = img19;
			setScaleX(48);
			setScaleZ(44);
			speed= 1;
			mylife= 4900;
			shotSpd= (int)Random.Range(2f,8f);
			cexp= 390;
			bDamage= 65;
			tipoD=3;
			rafaga= 1;
		}else if(img==92){
			renderer.material = img20;
			setScaleX(35);
			setScaleZ(36);
			speed= 1;
			mylife= 5600;
			tipoD=2;
			shotSpd= (int)Random.Range(2f,6f);
			cexp= 405;
			bDamage= 75;
			rafaga= 1;
		}

		// The remapped img is tested here, and every remapped value is still above 46. Example for
		// type 60 (life 190, damage 20, cexp 45, speed 1.5): life becomes 5790 and damage 85. cexp
		// becomes 450 and then 360. Speed becomes 0.75 plus up to 0.5, so 0.75 to 1.25.
		if (img > 46) {
			mylife += 5600; 
			speed = speed / 2 + Random.Range (0, speed / 3);
			bDamage += 65; 
			cexp += 405;
			cexp = Mathf.RoundToInt (cexp * 0.80f);
		}
		
		// Applied after the previous step, so in that type 60 example 360 becomes 216.
		if(img>13)
			cexp=Mathf.RoundToInt(cexp*0.6f);
		
		// proLevel 3 gives no loot at all. proLevel 0 halves the loot and doubles bullet damage.
		if(background.Instance.proLevel==3)
			cexp=0;
		else if(background.Instance.proLevel==0){
			// cexp/2 is integer division, so the Round has nothing to round: 45 becomes 22.
			cexp=Mathf.RoundToInt(cexp/2);
			bDamage*=2;
		}
			
		tipoEne2=img;
		// Both are turned into per-frame units here. Speed 1.5 moves 3 units per frame, and
		// shotSpd 12 becomes a 360-frame pause between volleys.
		speed*=2;
		shotSpd*=30;
		// Starting life, saved after all bonuses are added.
		maxLife=mylife;

		// Gives each enemy a random delay before its first volley, so enemies spawned together
		// don't fire in step.
		shotTimer=(int)Random.Range(1f,shotSpd);
		
		// The shadow starts at the same offset that Update keeps each frame. Its z of 0.5 differs
		// from the ship's.
		myShadow = (Transform)Instantiate( nShadow, new Vector3(transform.position.x+30,transform.position.y-30,0.5f), transform.rotation );
		
		// Types above 46 pass img-46, which thanks to the renumbering matches the material index.
		if(img>46)
			myShadow.GetComponent<shadow>().init(img-46);
		else
			myShadow.GetComponent<shadow>().init(img);

		mainClass=mainInstance;
			myAngle=0;

		// Heading in degrees, where 0 means straight down. Paths 1 and 6 start at 90, which moves
		// the ship in +x, and paths 2 and 7 start at -90.
		if(tr==1)
			myAngle+=90;
		else if(tr==2)
			myAngle-=90;
		else if(tr==3){
			// Random.Range(0,3) returns 0, 1 or 2, giving -1, 0 or 1. The loop rerolls 0, so lado
			// ends at ±1.
			while(lado==0)
				lado=-1+Random.Range(0,3);
			// Each drift leg lasts 30 to 79 frames, because the integer Range excludes 50.
			originalR=30+Random.Range(0,50);
			contG=0;
		}else if(tr==4){
			// Path 4 hovers for 120 to 269 frames.
			contG=120+Random.Range(0,150);
		}else if(tr==5){
			// 120-100 is 20, so path 5 flies straight for 20 to 169 frames before its first loop.
			// Paths 6 and 7 use 20 to 89 frames.
			contG=120-100+Random.Range(0,150);
			while(lado==0)
				lado=-1+Random.Range(0,3);
		}else if(tr==6){
			myAngle+=90;
			contG=120-100+Random.Range(0,70);
			while(lado==0)
				lado=-1+Random.Range(0,3);
		}else if(tr==7){
			myAngle-=90;
			contG=120-100+Random.Range(0,70);
			while(lado==0)
				lado=-1+Random.Range(0,3);
		}
		
		// Turns the sprite around world Z so it faces its starting heading. Update adds further
		// one-degree turns while the ship loops.
		transform.Rotate(new Vector3(0,0,myAngle),Space.World);
		
	}
	
//Función que es llamada cuando enemigo es golpeado + - VITALIDAD + BRILLO
	public void hit(int dmg,int effect){
		// Damage is taken even if the ship is already dead. kill's dead flag stops a second death.
		mylife-=dmg;
		if(musicScript.muted==0)
			AudioSource.PlayClipAtPoint(hitSnd,Camera.main.transform.position);
		// Starts the flash. Update fades brillo and moves the texture offset back toward 0 over
		// about 12 frames.
		brillo=80;
		renderer.material.mainTextureOffset=new Vector2(1,0);
		if(effect==1){
			// A freeze only halves speed if the ship isn't already slowed, so repeat freezes don't
			// stack. They do restart the 200-frame timer.
			if(congelandose==0){
				trueSpeed=speed;
				speed/=2;
			}
			congelandose=200;
		}else if(effect==2)
			ardiendo=200;
		
		if(mylife<=0)
			kill(1);
	}
	
//Función que llama a mainClass para avisar que ha sido destruido + REMUEVE GAMEOBJECT
	public void kill(byte k){
		// k is 1 for a kill that earns a reward (from damage or ramming) and 0 for a silent
		// removal (off-screen or game end). Only a rewarded kill plays the sound, spawns the
		// explosion, drops loot and adds to killedEnemies.
		if(dead==0){
			dead=1;
			if(k==1){
			
				if(musicScript.muted==0)
					AudioSource.PlayClipAtPoint(dieSnd,Camera.main.transform.position);
				Instantiate(nExplo,new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation );
				// The integer Range gives 0 to 99, and only 96 to 99 pass, so power-ups drop 4% of
				// the time. The power-up type truncates a float from 1 to 5, so it is mostly 1 to
				// 4.
				if(Random.Range(0,100)>95){
					newBullet = (Transform)Instantiate( nPowerU, new Vector3(transform.position.x,transform.position.y,transform.position.z), transform.rotation );
					newBullet.GetComponent<powerUp>().init((int)Random.Range(1f,5f));
				}
					
				// cexp/2 uses integer division, and the coin count is a random float from that
				// value to cexp, truncated. When cexp is 0, no coins drop.
				int quantity=(int)Random.Range(Mathf.Round(cexp/2),cexp);
				
				int amountCoin=1;
				
				// Large drops are merged into fewer, larger coins. For 150 coins: 150/4 is 37
				// coins worth 4 each, then 37/3 is 12 coins worth 12 each. For 12 coins, only the
				// second step runs, giving 4 coins worth 3 each.
				if(quantity>15){
					quantity=(int)Mathf.Round(quantity/4);
					amountCoin*=4;
				}
				if(quantity>10){
					quantity=(int)Mathf.Round(quantity/3);
					amountCoin*=3;
				}
				
				for(int i=0;i<quantity;i++){
					Transform newCoin=(Transform)Instantiate( nCoin, new Vector3(transform.position.x,transform.position.y,0.01f), transform.rotation );					
					newCoin.GetComponent<coin>().init(mainClass,amountCoin);
				}
				
				mainClass.killedEnemies+=1;
			}
			// Runs for both kinds of kill, so the shadow and the totalEnemies count stay in step
			// with the ships that exist.
			myShadow.GetComponent<shadow>().kill();
			Destroy(gameObject);
			Destroy(this);
			// Destroy takes effect at the end of the frame, so mainClass can still be reached
			// here.
			mainClass.totalEnemies-=1;
		}
	}
	
	public void Update () {
		// Returning early freezes every timer, effect and movement while the game is paused.
		if(background.gPaused==1)
			return;
			
		// kill(0) is called every frame after the game ends, and the dead flag makes the repeats
		// harmless.
		if(mainClass.gameEnd==1)
			kill(0);
			
		// When the slowdown runs out, the speed saved in trueSpeed is put back.
		if(congelandose>0){
			congelandose--;
			if(congelandose==0)
				speed=trueSpeed;
		}
		
		if(ardiendo>0){
			ardiendo--;
			// ardiendo is lowered first, so a fresh 200 ticks at 190, 180 and so on down to 0.
			// Each tick calls hit, which also replays the hit sound and flash.
			if(ardiendo%10==0)
				hit(4,0);
		}
		
		if(shotTimer>0)
			shotTimer--;
		else{
			// A volley is rafaga+1 shots, 10 frames apart. After its last shot, rafCount is back
			// at 0 and the enemy waits shotSpd frames.
			if(rafCount<=rafaga){
				// rafCount cycles from 0 to rafaga. For rafaga 2 it goes 1, 2, 0: the first two
				// shots set a 10-frame timer, and the third sets the full shotSpd pause.
				rafCount=(rafCount+1)%(rafaga+1);
				shotTimer=(rafCount==0)?shotSpd:10;
				if(tipoD==1){
					newBullet = (Transform)Instantiate( nBullet, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity );
					int angle1;
					if(acc>0 && mainClass.myHero!=null){
						// Aims at the hero while it lives. The +90 turns the atan2 angle into the bullet's
						// angle convention, which is measured from straight down.
						angle1=(int)Mathf.Round((Mathf.Atan2(mainClass.myHero.transform.position.y   - transform.position.y, mainClass.myHero.transform.position.x   - transform.position.x   ) * 180 / Mathf.PI) + 90);
						// Adds spread, with the result ranging from -acc/2 to acc/2. acc/2 is
						// integer division. acc of 0, or a hero already gone, means the enemy
						// fires straight along its heading and does not aim.
						angle1=(int)(angle1+Mathf.Round(acc/2)-Random.Range(0,acc));
					}else
						angle1=(int)myAngle;
						
					newBullet.GetComponent<bullet>().init(1,angle1,1,bDamage);
				}else if(tipoD==2){
					// The spread is fixed around the heading, and the hero's position is ignored.
					int angle=(int)myAngle;
					
					newBullet = (Transform)Instantiate( nBullet, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity );
					newBullet.GetComponent<bullet>().init(1,angle-15,1,bDamage);
					
					newBullet = (Transform)Instantiate( nBullet, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity );
					newBullet.GetComponent<bullet>().init(1,angle+15,1,bDamage);
				}else if(tipoD==3){
					int angle=(int)myAngle;
					
					newBullet = (Transform)Instantiate( nBullet, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity );
					newBullet.GetComponent<bullet>().init(1,angle-25,1,bDamage);
					
					newBullet = (Transform)Instantiate( nBullet, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity );
					newBullet.GetComponent<bullet>().init(1,angle,1,bDamage);
					
					newBullet = (Transform)Instantiate( nBullet, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity );
					newBullet.GetComponent<bullet>().init(1,angle+25,1,bDamage);
				}
				
				if(musicScript.muted==0)
					AudioSource.PlayClipAtPoint(shotSnd,Camera.main.transform.position);
			}else{
				shotTimer=10;
				rafCount++;
			}
		}
		
		// Path 0 moves straight down, and paths 1 and 2 move straight right or left at full speed.
		if(trayectoria==0)
			moveY(-speed);
		else if(trayectoria==1)
			moveX(speed);
		else if(trayectoria==2)
			moveX(-speed);
		else if(trayectoria==3){
			// Path 3 moves down while drifting sideways. After each leg of originalR+1 frames, the
			// drift direction flips.
			moveY(-speed);
			if(lado==1){
				// The drift stops at x ±230, but the leg counter keeps running, so the direction
				// still flips on time.
				if(transform.position.x<230)
					moveX(speed);
				if(contG<originalR)
					contG++;
				else{
					contG=0;
					lado=-1;
				}
			}else{
				if(transform.position.x>-230)
					moveX(-speed);
				if(contG<originalR)
					contG++;
				else{
					contG=0;
					lado=1;
				}
			}
		}else if(trayectoria == 4) {
			// Path 4 descends at full speed down to y 270, then creeps 0.01 units per frame until
			// contG runs out. After that contG is 0, so full speed returns.
			if (transform.position.y > 270 || contG == 0)
				moveY(-speed);
			else {
				moveY(-0.01f);
				contG--;
			}
		}else if(trayectoria==5 || trayectoria==6 || trayectoria==7 || trayectoria==8){
			// x moves by speed times sin(heading) and y by minus speed times cos(heading). At
			// heading 0 the ship moves straight down, and at 90 it moves in +x.
			if(myAngle>180){
				moveX(-(speed*Mathf.Sin(Mathf.Deg2Rad*myAngle)));
				moveY(speed*Mathf.Cos(Mathf.Deg2Rad*myAngle));
			}else{
				moveX(speed*Mathf.Sin(Mathf.Deg2Rad*myAngle));
				moveY(-(speed*Mathf.Cos(Mathf.Deg2Rad*myAngle)));
			}
			
			// While flying straight, the current heading is saved. The turn that follows runs
			// until the heading comes back to this value.
			if(contG>0){
				contG--;
				originalR=(int)myAngle;
			}else if(lado==1){
				// Turns one degree per frame, keeping myAngle within -180 to 180 and rotating the
				// sprite to match. After exactly 360 frames myAngle equals originalR again, and a
				// 500-frame straight run starts. For example: 50 frames straight, one full circle,
				// 500 frames straight, another circle, and so on.
				myAngle+=1;
				if(myAngle>180)
					myAngle-=360;
				transform.Rotate(new Vector3(0,0,1),Space.World);
				
				if(myAngle==originalR)
					contG=500;
			}else{
				myAngle-=1;
				if(myAngle<-180)
					myAngle+=360;
				transform.Rotate(new Vector3(0,0,-1),Space.World);
				
				if(myAngle==originalR)
					contG=500;
			}
		}
		
		// Keeps the shadow locked to the ship's position and rotation every frame, including while
		// the ship is looping.
		myShadow.position=new Vector3(transform.position.x+30,transform.position.y-30,0.5f); myShadow.rotation=transform.rotation;
		
		if(brillo>0){
			brillo-=7;
			if(brillo<0)
				brillo=0;
			// hit sets the offset to 1, and the offset then steps down in eighths. For example,
			// brillo 73 rounds to 7, which gives an offset of 0.875. It reaches 0 when brillo
			// does.
			renderer.material.mainTextureOffset=new Vector2(Mathf.Round(brillo/10)/8,0);
		}
			
		// Removes the ship without reward once it passes below y -550 or beyond x ±500.
		if(transform.position.y <-550 || transform.position.x < -500 || transform.position.x >500 )
			kill(0);
	}
	
	public void OnTriggerEnter (Collider myTrigger) {
		// Only the spawned hero clone counts, going by its name. It takes three times bDamage (6
		// for damage 2), and the enemy dies with its full reward.
		if(myTrigger.gameObject.name=="heroC(Clone)"){
			myTrigger.gameObject.GetComponent<heroe>().hit(bDamage*3);
			kill(1);
		}
		
	}
}
