using UnityEngine;

/// <summary>
/// A decoration of the page. It scrolls down with the page and goes once it is below the screen.
/// </summary>
public class backObj : MonoBehaviour {
	public Material img1;
	public Material img2;
	public Material img3;

	private float speed = 1;

	/// <summary>
	/// Shows the art of page lvlBG at its texture's size. An object still at (0,0) starts at a
	/// random x at the top, as creaEnemy places its enemies; one placed by hand stays where it is.
	/// </summary>
	public void init(int lvlBG) {
		if(lvlBG==1) renderer.material = img1;
		else if(lvlBG==2) renderer.material = img2;
		else renderer.material = img3;
		Vector3 scale = transform.localScale;
		scale.x = renderer.material.mainTexture.width;
		scale.z = renderer.material.mainTexture.height;
		transform.localScale = scale;
		if(transform.position.x==0 && transform.position.y==0) {
			transform.position = new Vector3(Random.Range(-280,280), 650, transform.position.z);
		}
	}

	public void Update () {
		if(background.gPaused==1) return;
		Vector3 pos = transform.position;
		pos.y -= speed;
		transform.position = pos;
		if(transform.position.y < -650) {
			Destroy(gameObject);
			Destroy(this);
		}
	}
}
