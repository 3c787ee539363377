using UnityEngine;

/// <summary>
/// Slide-in pause panel. Status runs 0 hidden, 1 sliding in, 2 shown, 3 sliding out; Update only
/// moves the panel and the component is disabled while hidden.
/// </summary>
public class PauseGui : MonoBehaviour {
	
	private float tailleX=0;
	private float tailleY=0;
	private GUISkin guiskin;
	public Texture boxBg;
	private int Status=0;
	private float maxRight=0; //-X
	private float velocity=0;
	private GameObject allControl,padControl;
	private float lastTimeInterval=0;
	private Write myWrite;
	private InputGyro myGyro;
	
	void Awake() {
		guiskin = Resources.Load("MainGui") as GUISkin;
		Status=0;
		// On récupère les composants
		allControl=GameObject.Find("AllControls");
		padControl=GameObject.Find("PadControls");
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof (Write));
		myGyro=(InputGyro)GameObject.Find("Apache").GetComponent(typeof (InputGyro));
	}
	
	void Start() {
		tailleY=200*Config.HeightRatio;
		tailleX=114*Config.WidthRatio;
		// The panel starts fully off the left edge; maxRight is its left x, so 0 means fully
		// shown.
		maxRight=-tailleX;
		enabled=false;
	}
	
	void OnGUI() {
		if(Status==0) return;
		GUI.skin = guiskin;
		GUI.depth=0;
		// On affiche la boxe grise
		GUI.DrawTexture(new Rect(maxRight,(Screen.height/2f)-tailleY/2,tailleX,tailleY),boxBg);	
		
		float tPX=72*Config.HeightRatio;
		float tPY=72*Config.HeightRatio;
		// On affiche le bouton
		if(GUI.Button(new Rect(20*Config.WidthRatio,6*Config.HeightRatio,tPX,tPY),"","PauseBT")) {
			askForPause();
		}
		// BOUTON RESTART & MENU
		if(GUI.Button(new Rect(maxRight+20*Config.WidthRatio,Screen.height/2-tPY-10*Config.HeightRatio,tPX,tPY),"","RestartBT")) {
			Time.timeScale=1;
			AudioListener.pause=Config.muteAll;
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(maxRight+20*Config.WidthRatio,Screen.height/2+10*Config.HeightRatio,tPX,tPY),"","MenuBT")) {
			Time.timeScale=1;
			Application.LoadLevel("menu");
		}
		if(Config.Pad==0) {
			int tFS=Mathf.RoundToInt(12*Config.WidthRatio);
			GUI.skin.GetStyle("LongBT").fontSize=tFS;
			float tBX=106.25f*Config.WidthRatio;
			float tBY=50*Config.HeightRatio;
			// AJOUT RESET GYRO
			// Droite
			if(GUI.Button(new Rect(maxRight+5*Config.WidthRatio,Screen.height-tBY-10*Config.HeightRatio,tBX,tBY),"Reset Gyro","LongBT")) {
				myGyro.ResetRoll();
				askForPause();
			}
		}
	}
	void Update() {
		if(Status==0) return;
		if(Status==1) {
			// Quand on lance le PopUp
			// On calcul la nouvelle position
			maxRight=maxRight+1000*lastTimeInterval;
			
			// On limite à 0
			if(maxRight>0) {
				maxRight=0;
				Status=2;
			}
			return;
		}
		if(Status==3) {
			// Quand on enlève le PopUp
			// On calcul la nouvelle position
			maxRight=maxRight-1000*lastTimeInterval;
			
			// On limite à -tailleX
			if(maxRight<=-tailleX) {
				maxRight=-tailleX;
				Status=0;
				// On affiche les bouton de controle
				allControl.SetActive(true);
				if(Config.Pad!=0)
					padControl.SetActive(true);
				Config.showGUI=true;
				// On remet le temps à 1
				Time.timeScale=1;
				if(!Config.muteAll)
					AudioListener.pause=false;
				// Restores the step saved by askForPause; step 4 is not resumed and falls back to
				// 0.
				Config.Step=Config.LastStep;
				if(Config.Step==4) Config.Step=0;
				myWrite.clearPause();
					
				// Nothing more to animate once hidden, so Update stops running until the next
				// askForPause.
				enabled=false;
			}
			return;
		}
	}
	/// <summary>
	/// Toggles: the first call pauses, a call while paused (step 3) starts the slide-out. Steps 2
	/// and 3 are also the game-over/win and paused states, so this never pauses over a result
	/// screen.
	/// </summary>
	public void askForPause() {
		// on ne peut pas pauser le GAMEOVER ou WIN
		if(Config.Step!=3 && Config.Step!=2) {
			Config.LastStep=Config.Step;
			Config.Step=3;
			Status=1;
			enabled=true;
			lastTimeInterval=Time.deltaTime;
			// On cache les bouton de controle
			allControl.SetActive(false);
			Config.showGUI=false;
			myWrite.ecrirePause();
			if(Config.Pad!=0)
				padControl.SetActive(false);
			// On met le temps à 0 et on met le son en pause
			Time.timeScale=0;
			AudioListener.pause=true;
		} else {
			if(Status!=0)
				Status=3;
		}
	}
}
