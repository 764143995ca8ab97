using UnityEngine;

/// <summary>
/// The game-start object (prefab gameSPr). It lets the waves begin and removes itself.
/// </summary>
public class gameStart : MonoBehaviour {
	public void Start () {
		background.Instance.startGame();
		Destroy(gameObject);
		Destroy(this);
	}
}
