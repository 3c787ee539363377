/*
 * Draws the select screen's modal dialog with IMGUI on each GUI pass while showDialog has set a
 * non-zero number. Its buttons hand control back to the Menu on Main Camera: PLAY launches the
 * mission at currentMission, while BACK and OK close the dialog through retourSimpleDiag.
 */
using UnityEngine;

/// <summary>
/// Dialog of the select screen, drawn in front of Menu. showDialog picks it: 0 none, 1 locked
/// mission, 2 the mission at currentMission with Play, 3 the control just chosen, 4 and 5 a secret
/// mission not found yet.
/// </summary>
public class SimpleDiag : MonoBehaviour {
	public int currentMission;
	private int dialog=0;
	private GUISkin guiskin;
	private Menu myMenu;

	void Start() {
		guiskin = (GUISkin)Resources.Load ("MainGui");
		myMenu = (Menu)GameObject.Find("Main Camera").GetComponent(typeof(Menu));
	}
	public void showDialog(int num) {
		dialog=num;
	}
	public int getShowDialog() {
		return dialog;
	}
	void OnGUI() {
		if (dialog==0) return;
		GUI.skin = guiskin;
		GUI.depth = 0;
		float w=420*Config.WidthRatio;
		float h=240*Config.HeightRealRatio;
		Rect box=new Rect(Screen.width/2f-w/2f, Screen.height/2f-h/2f, w, h);
		string text;
		if (dialog==2) {
			Mission m=Config.AllMissions[currentMission];
			// currentMission is a zero-based index into AllMissions, so index 0 is shown as
			// Mission 1.
			text="Mission "+(currentMission+1)+" : "+m.line1+"\n"+m.line2;
		} else if (dialog==1) {
			text="Locked: earn a star in one of the five missions before it";
		} else if (dialog==3) {
			string[] controls={"Gyro", "Pad", "Pad2"};
			// Pad values 0, 1 and 2 name Gyro, Pad and Pad2.
			text="Control : "+controls[Config.Pad];
		} else {
			text="Secret mission: not found yet";
		}
		GUI.skin.GetStyle("CreditText").fontSize=Mathf.RoundToInt(20*Config.WidthRatio);
		GUI.Label(new Rect(box.x, box.y, w, h*0.6f), text, "CreditText");
		float btW=115*Config.WidthRatio;
		float btH=56.25f*Config.HeightRealRatio;
		float btY=box.y+h-btH-10*Config.HeightRealRatio;
		if (dialog==2) {
			if (GUI.Button(new Rect(Screen.width/2f-btW-10*Config.WidthRatio, btY, btW, btH), "PLAY", "LongBT")) {
				myMenu.launchMission(currentMission);
			}
			if (GUI.Button(new Rect(Screen.width/2f+10*Config.WidthRatio, btY, btW, btH), "BACK", "LongBT")) {
				myMenu.retourSimpleDiag();
			}
		} else if (GUI.Button(new Rect(Screen.width/2f-btW/2f, btY, btW, btH), "OK", "LongBT")) {
			myMenu.retourSimpleDiag();
		}
	}
}
