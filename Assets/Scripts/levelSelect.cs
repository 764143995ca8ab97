using UnityEngine;

/// <summary>
/// The level map lives in its own scene. The game scene only reads the level that the map chose.
/// </summary>
public class levelSelect : MonoBehaviour {
	public static int levelNum;
}
