using UnityEngine;
using Soomla.Store;

/// <summary>
/// The lose dialog (prefab newLoseDiag): watch a video to revive, quick revive once it is owned,
/// buy quick revive, or exit.
/// </summary>
public class loseDiag : MonoBehaviour {
	public GameObject butVideo;
	public GameObject butQuickRev;
	public GameObject butBuyRev;
	public GameObject butExit;

	// The buttons answer only while panOn is 1. After revived they stay off, because revive
	// removes the dialog.
	private byte panOn = 1;
	private byte wasRevived = 0;
	private byte pPulsado = 0;
	private Ray ray;
	private RaycastHit raycastHit;

	public void Start () {
		butQuickRev.SetActive(false);
		if(StoreInventory.GetItemBalance("quick_revive") >= 1) quickRevEnabled();
	}

	public void quickRevEnabled () {
		butQuickRev.SetActive(true);
	}

	public void enablePan () {
		if(wasRevived==0) panOn = 1;
	}

	public void revived () {
		wasRevived = 1;
		panOn = 0;
	}

	public void Update () {
		if(Input.GetMouseButton(0)) {
			if(pPulsado==0) {
				pPulsado = 1;
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(panOn==1 && Physics.Raycast(ray, out raycastHit)) {
					string oHitName = raycastHit.collider.name;
					if(oHitName=="butVideo") {
						// The buttons stay off until the video ends and enablePan comes back.
						panOn = 0;
						FacebookManager.Instance().PlayV4VCAd();
					} else if(oHitName=="butQuickRev") {
						background.Instance.revive();
					} else if(oHitName=="butBuyRev") {
						GameObject.Find("storeM").SendMessage("buyQuickR");
					} else if(oHitName=="butExit") {
						background.Instance.kill();
					}
				}
			}
		} else {
			pPulsado = 0;
		}
	}
}
