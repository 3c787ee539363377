using UnityEngine;

/// <summary>
/// Back button of the menu scene, bottom right like Menu's own. It is drawn while showButton is set
/// and takes the player back to the title.
/// </summary>
public class RetourButton : MonoBehaviour {
	public bool showButton=false;
	private GUISkin guiskin;
	private Menu myMenu;

	void Start() {
		guiskin = (GUISkin)Resources.Load ("MainGui");
		myMenu = (Menu)GameObject.Find("Main Camera").GetComponent(typeof(Menu));
	}
	void OnGUI() {
		if (!showButton) return;
		GUI.skin = guiskin;
		GUI.depth = 1;
		float btnWd=90.625f*Config.WidthRatio;
		float btnHt=81.25f*Config.HeightRealRatio;
		if (GUI.Button(new Rect (Screen.width-10*Config.WidthRatio-btnWd,Screen.height-14*Config.HeightRealRatio-btnHt, btnWd, btnHt), "", "RetourBT")) {
			// Le titre n'a pas de bouton retour
			showButton=false;
			myMenu.retourBT();
		}
	}
}
