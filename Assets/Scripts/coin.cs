using UnityEngine;

/// <summary>
/// A coin dropped by an enemy or a boss. It scatters, then falls, and it flies to the hero once it
/// is within the hero's magnet range.
/// </summary>
public class coin : MonoBehaviour {
	private background mainClass;
	private int value;
	private float vx;
	private float vy;
	private int scatter = 20;
	private byte taken;

	public void init(background mainInstance, int value) {
		mainClass = mainInstance;
		this.value = value;
		vx = Random.Range(-4f,4f);
		vy = Random.Range(-2f,4f);
	}

	public void Update () {
		if(background.gPaused==1) return;
		Vector3 pos = transform.position;
		heroe hero = mainClass.myHero;
		float dx = 0;
		float dy = 0;
		float dist = float.MaxValue;
		// A dead hero's object is gone, so it is only looked at while heroDead is 0.
		if(mainClass.heroDead==0) {
			dx = hero.transform.position.x-pos.x;
			dy = hero.transform.position.y-pos.y;
			dist = Mathf.Sqrt(dx*dx+dy*dy);
		}
		if(dist<=hero.magnet) {
			// Flies to the hero at 12 units a frame.
			float step = dist<12 ? dist : 12;
			if(dist>0) {
				pos.x += dx/dist*step;
				pos.y += dy/dist*step;
			}
		} else if(scatter>0) {
			scatter--;
			pos.x += vx;
			pos.y += vy;
		} else {
			pos.y -= 2;
		}
		transform.position = pos;
		if(transform.position.y < -600) {
			Destroy(gameObject);
			Destroy(this);
		}
	}

	public void OnTriggerEnter (Collider myTrigger) {
		if(myTrigger.gameObject.name=="heroC(Clone)" && taken==0) {
			taken = 1;
			myTrigger.gameObject.GetComponent<heroe>().hitCoin(value);
			Destroy(gameObject);
			Destroy(this);
		}
	}
}
