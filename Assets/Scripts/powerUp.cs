using System;
using UnityEngine;

[System.Serializable]
public class powerUp : MonoBehaviour
{
	public Material img2;

	public Material img3;

	private int type;

	private byte taken;

	public powerUp()
	{
	}

	/// <summary>
	/// Types 5 and 4 fold into 2 and 3, so heroe.getPowerUp only sees 2 or 3 from them; type 1
	/// keeps the prefab's material and scale.
	/// </summary>
	public virtual void init(int t)
	{
		type = t;
		if (t == 2 || t == 5)
		{
			type = 2;
			renderer.material = img2;
			Vector3 scale = transform.localScale;
			int a = 36;
			scale.x = a;
			int b = 39;
			scale.z = b;
			transform.localScale = scale;
		}
		else if (t == 3 || t == 4)
		{
			renderer.material = img3;
			type = 3;
			Vector3 scale = transform.localScale;
			int c = 35;
			scale.x = c;
			int d = 33;
			scale.z = d;
			transform.localScale = scale;
		}
	}

	public virtual void Update()
	{
		// Below y -550 the power-up is removed; otherwise it falls 2 units per frame.
		if (! (transform.position.y >= -550))
		{
			Destroy(gameObject);
			Destroy(this);
		}
		else
		{
			Vector3 pos = transform.position;
			float a = transform.position.y - 2;
			pos.y = a;
			transform.position = pos;
		}
	}

	public virtual void OnTriggerEnter(Collider myTrigger)
	{
		// taken blocks a second pickup if another trigger arrives before destruction completes.
		if (myTrigger.gameObject.name == "heroC(Clone)" && taken == 0)
		{
			taken = 1;
			myTrigger.gameObject.GetComponent<heroe>().getPowerUp(type);
			Destroy(gameObject);
			Destroy(this);
		}
	}

	public virtual void Main()
	{
	}
}
