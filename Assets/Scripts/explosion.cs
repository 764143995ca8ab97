using System;
using UnityEngine;

[System.Serializable]
public class explosion : MonoBehaviour
{
	public int curFrame;

	public virtual void Update()
	{
		if (curFrame < 90)
		{
			curFrame += 10;
			// Frame steps by 10 and integer division by 20 gives cells 0..4, so the offset walks 0
			// to 0.8 in steps of 0.2 across a five-cell strip before the object is destroyed at
			// 90.
			renderer.material.mainTextureOffset = new Vector2(Mathf.Round(curFrame / 20) / 5, 0);
		}
		else
		{
			Destroy(gameObject);
			Destroy(this);
		}
	}
}
