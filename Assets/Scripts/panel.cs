using UnityEngine;

/// <summary>
/// The HUD (prefab panelMC): the bomb count, the pause screen and the lose message. Its buttons
/// butPause and butBomb are handled by heroe.
/// </summary>
public class panel : MonoBehaviour {
	public TextMesh bombsTxt;
	public GameObject pauseScreen;
	public GameObject loseMsg;

	// Set to 1 by background.loseGame on a boss level.
	public byte showLoseMSG=0;

	private background mainClass;

	public void init(background mainInstance) {
		mainClass = mainInstance;
		mainClass.elPanel = this;
		setBombs(mainClass.nBombs);
		pausar(0);
	}

	public void setBombs(int n) {
		bombsTxt.text = ""+n;
	}

	/// <summary>1 shows the pause screen and 0 hides it.</summary>
	public void pausar(int p) {
		pauseScreen.SetActive(p==1);
	}

	public void Update () {
		if(showLoseMSG==1 && !loseMsg.activeSelf) loseMsg.SetActive(true);
	}
}
