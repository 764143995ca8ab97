using UnityEngine;

/// <summary>
/// The win dialog (prefab newWinDiag). It can share the result on Facebook, and Continue banks the
/// coins and leaves through background.kill.
/// </summary>
public class winDiag : MonoBehaviour {
	public GameObject butFace;
	public GameObject butContinue;

	private string fbLogged = "False";
	private byte pPulsado = 0;
	private Ray ray;
	private RaycastHit raycastHit;

	public void Start () {
		FacebookManager.Instance().checkLogin2();
	}

	/// <summary>The login state comes as "True" or "False".</summary>
	public void checkLogin (string logged) {
		fbLogged = logged;
	}

	public void returnFace () {
		butFace.SetActive(true);
	}

	public void Update () {
		// Buttons are tapped as in heroe: a raycast on mouse button 0, once per press.
		if(Input.GetMouseButton(0)) {
			if(pPulsado==0) {
				pPulsado = 1;
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out raycastHit)) {
					if(raycastHit.collider.name=="butFace") {
						// The button stays off until FacebookManager answers with returnFace.
						butFace.SetActive(false);
						int[] wData = new int[] {background.Instance.level, background.Instance.killedEnemies, background.Instance.bornEnemies};
						if(fbLogged=="True") FacebookManager.Instance().postRecord(wData);
						else FacebookManager.Instance().callLogin2(wData);
					} else if(raycastHit.collider.name=="butContinue") {
						// Nothing else banks the coins of a won level, so the ones picked up after the
						// win count too. A plane destroyed after the win holds none.
						if(background.Instance.elHeroe!=null) background.Instance.updateMoney();
						background.Instance.kill();
					}
				}
			}
		} else {
			pPulsado = 0;
		}
	}
}
