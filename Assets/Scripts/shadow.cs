/*
 * Dresses a shadow quad with one of 37 inspector-assigned materials chosen by an integer code,
 * then sizes the quad to the chosen texture. init is the single entry: its switch writes
 * renderer.material, and the scaling step right after reads that same material back, so the scale
 * always reflects whichever material is current when the switch ends. kill tears the shadow down.
 * The material fields hold the only state, and init has to run before the shadow shows the
 * intended sprite and size.
 */
using System;
using UnityEngine;

[System.Serializable]
public class shadow : MonoBehaviour
{
	/// <summary>
	/// Every slot that a used code can reach must hold a material with a main texture, because init
	/// reads that texture's width and height right after assigning the material.
	/// </summary>
	public Material nShadow1;

	public Material nShadow2;

	public Material nShadow3;

	public Material nShadow4;

	public Material nShadow5;

	public Material nShadow6;

	public Material nShadow7;

	public Material nShadow8;

	public Material nShadow9;

	public Material nShadow10;

	public Material nShadow11;

	public Material nShadow12;

	public Material nShadow13;

	public Material nShadow14;

	public Material nShadow15;

	public Material nShadow16;

	public Material nShadow17;

	public Material nShadow18;

	public Material nShadow19;

	public Material nShadow20;

	public Material nShadow21;

	public Material nShadow22;

	public Material nShadow23;

	public Material nShadow24;

	public Material nShadow25;

	public Material nShadow26;

	public Material hShadow1;

	public Material hShadow2;

	public Material hShadow3;

	public Material hShadow4;

	public Material hShadow5;

	public Material hShadow6;

	public Material hShadow7;

	public Material hShadow8;

	public Material bShadow1;

	public Material bShadow2;

	public Material bShadow3;

	/// <summary>
	/// Codes 27..46 reuse nShadow1..nShadow20, 47..53 and 57 are the heroe shadows (tipe + 46, 57
	/// for tipe 8), 54..56 are the b shadows; other codes keep the prefab material.
	/// </summary>
	public virtual void init(int img)
	{
		// For example, code 30 lands on nShadow4, giving the same look as code 4. A code with no
		// case, such as 0 or 58, changes no material, but the scale step below still runs and
		// resizes the quad to the prefab's existing texture.
		switch (img)
		{
			case 1:
				renderer.material = nShadow1;

				break;
			case 2:
				renderer.material = nShadow2;

				break;
			case 3:
				renderer.material = nShadow3;

				break;
			case 4:
				renderer.material = nShadow4;

				break;
			case 5:
				renderer.material = nShadow5;

				break;
			case 6:
				renderer.material = nShadow6;

				break;
			case 7:
				renderer.material = nShadow7;

				break;
			case 8:
				renderer.material = nShadow8;

				break;
			case 9:
				renderer.material = nShadow9;

				break;
			case 10:
				renderer.material = nShadow10;

				break;
			case 11:
				renderer.material = nShadow11;

				break;
			case 12:
				renderer.material = nShadow12;

				break;
			case 13:
				renderer.material = nShadow13;

				break;
			case 14:
				renderer.material = nShadow14;

				break;
			case 15:
				renderer.material = nShadow15;

				break;
			case 16:
				renderer.material = nShadow16;

				break;
			case 17:
				renderer.material = nShadow17;

				break;
			case 18:
				renderer.material = nShadow18;

				break;
			case 19:
				renderer.material = nShadow19;

				break;
			case 20:
				renderer.material = nShadow20;

				break;
			case 21:
				renderer.material = nShadow21;

				break;
			case 22:
				renderer.material = nShadow22;

				break;
			case 23:
				renderer.material = nShadow23;

				break;
			case 24:
				renderer.material = nShadow24;

				break;
			case 25:
				renderer.material = nShadow25;

				break;
			case 26:
				renderer.material = nShadow26;

				break;
			case 27:
				renderer.material = nShadow1;

				break;
			case 28:
				renderer.material = nShadow2;

				break;
			case 29:
				renderer.material = nShadow3;

				break;
			case 30:
				renderer.material = nShadow4;

				break;
			case 31:
				renderer.material = nShadow5;

				break;
			case 32:
				renderer.material = nShadow6;

				break;
			case 33:
				renderer.material = nShadow7;

				break;
			case 34:
				renderer.material = nShadow8;

				break;
			case 35:
				renderer.material = nShadow9;

				break;
			case 36:
				renderer.material = nShadow10;

				break;
			case 37:
				renderer.material = nShadow11;

				break;
			case 38:
				renderer.material = nShadow12;

				break;
			case 39:
				renderer.material = nShadow13;

				break;
			case 40:
				renderer.material = nShadow14;

				break;
			case 41:
				renderer.material = nShadow15;

				break;
			case 42:
				renderer.material = nShadow16;

				break;
			case 43:
				renderer.material = nShadow17;

				break;
			case 44:
				renderer.material = nShadow18;

				break;
			case 45:
				renderer.material = nShadow19;

				break;
			case 46:
				renderer.material = nShadow20;

				break;
			case 47:
				renderer.material = hShadow1;

				break;
			case 48:
				renderer.material = hShadow2;

				break;
			case 49:
				renderer.material = hShadow3;

				break;
			case 50:
				renderer.material = hShadow4;

				break;
			case 51:
				renderer.material = hShadow5;

				break;
			case 52:
				renderer.material = hShadow6;

				break;
			case 53:
				renderer.material = hShadow7;

				break;
			case 54:
				renderer.material = bShadow1;

				break;
			case 55:
				renderer.material = bShadow2;

				break;
			case 56:
				renderer.material = bShadow3;

				break;
			case 57:
				renderer.material = hShadow8;

				break;
		}
		// Only x and z are overwritten and y keeps its prefab value; a 64 by 32 texture, for
		// instance, gives a local scale of (64, y, 32).
		Vector3 scale = transform.localScale;
		// Scale follows the chosen texture's pixel size so the shadow matches its sprite.
		scale.x = renderer.material.mainTexture.width;
		scale.z = renderer.material.mainTexture.height;
		transform.localScale = scale;
	}

	/// <summary>
	/// Unity defers Destroy until the end of the current frame, so the object and this component
	/// can still be reached by code that runs later in that same frame.
	/// </summary>
	public virtual void kill()
	{
		Destroy(gameObject);
		Destroy(this);
	}
}
