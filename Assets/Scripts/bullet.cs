using UnityEngine;

/// <summary>
/// A shot of the hero (owner 0) or of an enemy (owner 1). The angle is in degrees, measured from
/// straight up for the hero and from straight down for enemies, positive to the right.
/// </summary>
public class bullet : MonoBehaviour {
	// Art by type: heroImgs for weapons 1..22, eneImgs for enemy bullet types 1..13.
	public Material[] heroImgs;
	public Material[] eneImgs;
	public Transform nHit;

	private int owner;
	private int dmg;
	private int efx;
	private float speed;
	private float vx;
	private float vy;
	private byte used;

	/// <summary>
	/// A hero bullet with dmg 0 takes the weapon's damage, and it always carries the weapon's
	/// effect (1 freezes, 2 burns).
	/// </summary>
	public void init(int type, float angle, int owner, int dmg) {
		this.owner = owner;
		this.dmg = dmg;
		float rad = Mathf.Deg2Rad*angle;
		if(owner==0) {
			if(dmg==0) this.dmg = data.wepDmg[type-1];
			efx = data.wepEfx[type-1];
			renderer.material = heroImgs[type-1];
			speed = 14;
			vx = speed*Mathf.Sin(rad);
			vy = speed*Mathf.Cos(rad);
		} else {
			gameObject.tag = "EnemyBullet";
			renderer.material = eneImgs[type-1];
			// Heavier bullet types fly faster.
			speed = 4+type/2f;
			vx = speed*Mathf.Sin(rad);
			vy = -speed*Mathf.Cos(rad);
		}
		Vector3 scale = transform.localScale;
		scale.x = renderer.material.mainTexture.width;
		scale.z = renderer.material.mainTexture.height;
		transform.localScale = scale;
		transform.Rotate(new Vector3(0,0,-angle),Space.World);
	}

	public void Update () {
		if(background.gPaused==1) return;
		Vector3 pos = transform.position;
		pos.x += vx;
		pos.y += vy;
		transform.position = pos;
		// Hero bullets go once above the screen, enemy bullets once below it.
		if(transform.position.x < -400 || transform.position.x > 400 || (owner==0 && transform.position.y > 600) || transform.position.y < -600) kill();
	}

	public void kill() {
		Destroy(gameObject);
		Destroy(this);
	}

	public void OnTriggerEnter (Collider myTrigger) {
		// used keeps a bullet from hitting two targets before it is removed.
		if(used==1) return;
		GameObject other = myTrigger.gameObject;
		if(owner==0) {
			if(other.GetComponent<enemy>()!=null) other.GetComponent<enemy>().hit(dmg,efx);
			else if(other.GetComponent<boss1>()!=null) other.GetComponent<boss1>().hit(dmg,efx);
			else if(other.GetComponent<boss2>()!=null) other.GetComponent<boss2>().hit(dmg,efx);
			else if(other.GetComponent<boss3>()!=null) other.GetComponent<boss3>().hit(dmg,efx);
			else return;
		} else {
			if(other.name!="heroC(Clone)") return;
			other.GetComponent<heroe>().hit(dmg);
		}
		used = 1;
		Instantiate(nHit,new Vector3(transform.position.x,transform.position.y,transform.position.z-0.1f),Quaternion.identity);
		kill();
	}
}
