/*
 * Plays a one-shot hit animation by stepping through a 10-frame texture strip, then removes
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletHit : MonoBehaviour
{
    public int curFrame = 0;

    public void Update()
    {
        if (curFrame < 100)
        {
            curFrame = curFrame + 10;
            // curFrame 10 to 100 gives offsets 0.1 to 1.0.
            renderer.material.mainTextureOffset = new Vector2(Mathf.Round(curFrame / 10) / 10, 0);
        }
        else
        {
            Destroy(gameObject);
            Destroy(this);
        }
    }
}
