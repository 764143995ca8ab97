/*
 * A falling pickup. init sets its kind, Update drops it 2 units per frame and destroys it below
 * -550, and the first trigger contact with the hero clone passes the kind to heroe.getPowerUp.
 */
using System;
using UnityEngine;

[System.Serializable]
public class powerUp : MonoBehaviour
{
	public Material img2;

	public Material img3;

	private int type;

	private byte taken;

	public virtual void init(int t)
	{
		type = t;
		// Codes 2 and 5 become kind 2 (heal) and 3 and 4 become kind 3 (faster fire). Any other
		// code keeps its value and the default material, so 1 gives a bomb.
		if (t == 2 || t == 5)
		{
			type = 2;
			renderer.material = img2;
			Vector3 scale = transform.localScale;
			scale.x = 36;
			scale.z = 39;
			transform.localScale = scale;
		}
		else if (t == 3 || t == 4)
		{
			renderer.material = img3;
			type = 3;
			Vector3 scale = transform.localScale;
			scale.x = 35;
			scale.z = 33;
			transform.localScale = scale;
		}
	}

	public virtual void Update()
	{
		if (transform.position.y < -550)
		{
			Destroy(gameObject);
			Destroy(this);
		}
		else
		{
			Vector3 pos = transform.position;
			pos.y -= 2;
			transform.position = pos;
		}
	}

	public virtual void OnTriggerEnter(Collider myTrigger)
	{
		if (myTrigger.gameObject.name == "heroC(Clone)" && taken == 0)
		{
			// Blocks a second pickup before the deferred Destroy takes effect.
			taken = 1;
			myTrigger.gameObject.GetComponent<heroe>().getPowerUp(type);
			Destroy(gameObject);
			Destroy(this);
		}
	}
}
