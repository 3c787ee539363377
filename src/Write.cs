using UnityEngine;

/// <summary>
/// Messages over a mission, on its camera. ecrire shows two lines in a box size units wide for
/// some seconds, colour 1 for success and 0 for failure; ecrirePause shows PAUSE until clearPause.
/// </summary>
public class Write : MonoBehaviour {
	private GUISkin guiskin;
	private string ligne1="";
	private string ligne2="";
	private float taille=0;
	private float duree=0;
	private Color couleur=Color.white;
	private bool pause=false;

	void Awake() {
		guiskin = Resources.Load("MainGui") as GUISkin;
	}
	public void ecrire(string txt1, string txt2, int size, int seconds, int colour) {
		ligne1=txt1;
		ligne2=txt2;
		taille=size*Config.WidthRatio;
		duree=seconds;
		couleur=colour==1 ? Color.green : Color.red;
	}
	public void ecrirePause() {
		pause=true;
	}
	public void clearPause() {
		pause=false;
	}
	void Update() {
		if (duree>0) duree-=Time.deltaTime;
	}
	void OnGUI() {
		GUI.skin = guiskin;
		float tH=30*Config.HeightRatio;
		if (pause) {
			GUI.skin.GetStyle("GameLabel").normal.textColor=Color.white;
			GUI.Label(new Rect(Screen.width/2f-60*Config.WidthRatio, Screen.height/2f-tH/2f, 120*Config.WidthRatio, tH), "PAUSE", "GameLabel");
		}
		if (duree>0) {
			GUI.skin.GetStyle("GameLabel").normal.textColor=couleur;
			GUI.Label(new Rect(Screen.width/2f-taille/2f, 60*Config.HeightRatio, taille, tH), ligne1, "GameLabel");
			GUI.Label(new Rect(Screen.width/2f-taille/2f, 60*Config.HeightRatio+tH, taille, tH), ligne2, "GameLabel");
		}
	}
}
