/*
 * Shows the end-of-mission result box. ShowResultBox must be called first: it enables the
 * component, saves the best star count, stops mission sounds, hides the controls, writes the
 * result message and sets stepDraw to 1. Update then moves stepDraw forward: at 1 it fades the
 * background sound over waitCONSTANT seconds, at 2 it slides the box up from the bottom of the
 * screen, and at 3 it grows the stars one by one on a win. OnGUI draws only at steps 2 and 3; its
 * buttons reload the level or load "menu". The advert object is built in Start, kept inactive, and
 * shown 0.7 seconds after ShowResultBox.
 */
using UnityEngine;

public class WinLostGui : MonoBehaviour {
	
	private GUISkin guiskin;
	/// <summary>
	/// Drawing stage: 0 idle (Update returns at once), 1 background sound fading, 2 box sliding in,
	/// 3 box in place.
	/// </summary>
	private int stepDraw;
	private bool isWin;
	/// <summary>
	/// Index of the star that is currently growing, from 0 to 2; stars before it are drawn at full
	/// size.
	/// </summary>
	private int currentShowStar=0;
	private int numberOfStar=0;
	/// <summary>
	/// Height of the win box in reference pixels; it sets minYWin and puts the buttons at the
	/// bottom of the box.
	/// </summary>
	private int winSize=280;
	
	private GameObject allControl,padControl;
	
	
	public Texture boxCompleteBackground;
	public Texture starTextureOn;
	public Texture starTextureOff;
	
	// SmoothDamp
	private float currentY=0;
	private float velocity=0;
	/// <summary>
	/// Separate SmoothDamp velocity states for the two rotors, because SmoothDamp writes back
	/// through its ref argument.
	/// </summary>
	private float velocity2,velocity3=0;
	private float scale=0;
	
	// Sound
	public AudioClip audioStar;
	public AudioClip audioLandOff;
	public AudioClip audioSuccess;
	public AudioClip audioFailed;
	private bool audioOnce=false;
	/// <summary>
	/// Timer for stage 1, compared with waitCONSTANT rather than two seconds.
	/// </summary>
	private float wait2Sec=0;
	
	// Les objets à Stopper
	private GameObject myHeli;
	private RotateY rotatePale1;
	private RotateZ rotatePale2;
	// Les sons 2d à stopper
	private AudioSource audioClic;
	private AudioSource audioFond;
	
	// Q3damsg
	private Write myWrite;
	private string myScore="";
	
	private float waitCONSTANT=0.5f;
	private float minYFail=0;
	private float minYWin=0;
	
	private int sizeTitre;
	private bool stopPaleSound;
	private GameObject IASi6;
	private GUITexture i6Ads;
	
	void Awake() {
		guiskin = Resources.Load("MainGui") as GUISkin;
		// On récupère les composants
		allControl=GameObject.Find("AllControls");
		padControl=GameObject.Find("PadControls");
		// Son ambiance
		audioFond=GameObject.Find("Main Camera").audio;
		// Pale
		myHeli=GameObject.Find("Apache");
		rotatePale1=(RotateY)GameObject.Find("modele_pale1").GetComponent(typeof (RotateY));
		rotatePale2=(RotateZ)GameObject.Find("modele_pale2").GetComponent(typeof (RotateZ));
		// Texte
		stepDraw=0;
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof (Write));
	}
	
	void Start() {
		audioClic=GameObject.Find("ClicButton").audio;
		// The advert gets banner 2 and is then deactivated, and this component is disabled, so
		// Update and OnGUI stay idle until ShowResultBox sets enabled to true.
		IASi6=Instantiate(Resources.Load("IASAdvert")) as GameObject;
		IASi6.name="IASAdvert";
		IAS_Handler myIASH=(IAS_Handler)IASi6.GetComponent(typeof (IAS_Handler));
		myIASH.bannerID=2;

		IASi6.SetActive(false);
		enabled=false;
	}
	void ShowIASi6() {
		IASi6.SetActive(true);
	}
	// Cacul des champs, lancemeent des sons
	public void ShowResultBox(bool win,int star,string score,bool tStopPaleSound) {
		enabled=true;
		stopPaleSound=tStopPaleSound;
		// Si on etait sur bateau
		if(Config.currentMISSION.controlBoat || Config.currentMISSION.Type==103)
			GameObject.Find("Boat").audio.Stop();
		if(Config.currentMISSION.Type==107)
			GameObject.Find("Rebel").audio.Stop();
		if(win) {
			myScore=score;
			// The stored star count is only raised: if 2 is saved and this run gives 1, the 2
			// stays.
			int tStar=PlayerPrefs.GetInt("mission_"+Config.currentMISSION.Id,0);
			if(star>tStar) {
				// on sauvegarde
				PlayerPrefs.SetInt("mission_"+Config.currentMISSION.Id,star);
			}
			// A landing clip plays when the rotors are being stopped, otherwise the success clip.
			if(stopPaleSound)
				audio.PlayOneShot(audioLandOff);
			else
				audio.PlayOneShot(audioSuccess);
			// Affichage de l'advert
			i6Ads=(GUITexture)IASi6.GetComponent(typeof(GUITexture));
			// The advert is a square 250*WidthRatio wide; on a win it sits at the left edge,
			// leaving the centre to the box.
			float iS=250*Config.WidthRatio;
			i6Ads.pixelInset=new Rect(6*Config.WidthRatio,Screen.height/2f-iS/2,iS,iS);
			GoogleAnalytics.Instance.LogEvent("Mission Completed", "Level "+Config.nbMISSION+" -- "+star+" Star", "", 0);
		} else {
			i6Ads=(GUITexture)IASi6.GetComponent(typeof(GUITexture));
			float iS=250*Config.WidthRatio;
			// On a failure the advert square is centred on the screen.
			i6Ads.pixelInset=new Rect(Screen.width/2f-iS/2,Screen.height/2f-iS/2,iS,iS);
			GoogleAnalytics.Instance.LogEvent("Mission Failed", "Level "+Config.nbMISSION, "", 0);
		}
		// ShowIASi6 activates the advert after the delay.
		Invoke("ShowIASi6",0.7f);
		// Pour les statistiques on stock l'utilisation du lowFps ou non
		int lowVal=0;
		if(Config.LOW_FPS) lowVal=1;
		PlayerPrefs.SetInt("lowfps",lowVal);
		// On stope le son de l'helico
		if(stopPaleSound) {
			myHeli.audio.Stop();
			if(Config.currentMISSION.Type==2 || Config.currentMISSION.Type==108 || Config.currentMISSION.Type==112)
				GameObject.Find("AI").audio.Stop();
		}

		stepDraw=1;
		isWin=win;
		// Calcul des Position
		minYFail=380*Config.HeightRealRatio;
		// With HeightRealRatio 1, the win box stops with its top at 200 and the fail box at 380,
		// so the fail box is much shorter.
		minYWin=(480-winSize)*Config.HeightRealRatio;
		currentShowStar=0;
		sizeTitre=Mathf.RoundToInt(12*Config.WidthRatio);
		// ANimation des étoile
		scale=0;
		numberOfStar=star;
		allControl.SetActive(false);
		if(Config.Pad!=0)
			padControl.SetActive(false);
		Config.showGUI=false;
		// Affichage de la boite
		currentY=Screen.height;
		// Son qui joue une fois
		audioOnce=false;
		wait2Sec=0;
		if(win) {
			waitCONSTANT=0.5f;
			myWrite.ecrire("Mission  Completed !","",300,2,1);
		} else {
			waitCONSTANT=0.5f;
			myWrite.ecrire("Mission  Failed","",300,2,0);
			if(!stopPaleSound) 
				audio.PlayOneShot(audioFailed);
		}
	}
	void OnGUI() {
		if(stepDraw==0 || stepDraw==1) return;
		// Skin
		GUI.skin = guiskin;
		// Calcul Taille
		float tGUIratio=0.625f*Config.HeightRealRatio;
		float tPX=72*Config.HeightRealRatio;
		float tPY=72*Config.HeightRealRatio;
		// Maj7
		float widthGUI=158;
		float wA=0;
		if(isWin) wA=25*Config.WidthRatio;
		// Maj9
		if(Config.currentMISSION.Type==102 || Config.currentMISSION.Type==104)
			widthGUI=174;
		// On affiche la grand boxe
		Rect tRect=new Rect(Screen.width/2f-widthGUI*Config.WidthRatio+wA,currentY,2*widthGUI*Config.WidthRatio,(Screen.height-currentY));
		if(isWin) {
			GUI.DrawTexture(tRect,boxCompleteBackground,ScaleMode.StretchToFill);
			
			// Affichage des étoiles
			Rect tStarRect=new Rect();
			Vector2 tCenterStar=new Vector2(Screen.width/2-125*tGUIratio+wA,320*tGUIratio);
			// Draws currentShowStar+1 stars. The newest one is 50*scale wide, so as scale goes
			// from 0 to 2 it reaches 100, the size of the earlier ones. Stars with an index below
			// numberOfStar use the lit texture.
			for(int i=0;i<=currentShowStar;i++){
				if(i==currentShowStar) {
					tStarRect.width=50*scale*tGUIratio;
					tStarRect.height=50*scale*tGUIratio;
				} else if(i<currentShowStar) {
					tStarRect.width=100*tGUIratio;
					tStarRect.height=100*tGUIratio;
				}
				tStarRect.x=tCenterStar.x-tStarRect.width/2;
				tStarRect.y=tCenterStar.y-tStarRect.height/2;
				if(i<numberOfStar)
					GUI.DrawTexture(tStarRect,starTextureOn);
				else
					GUI.DrawTexture(tStarRect,starTextureOff);
				// Star centres are 125 scaled units apart.
				tCenterStar.x=tCenterStar.x+125*tGUIratio;
			}
			// Affichage texte "Achieve the mission"
			GUI.skin.GetStyle("GameLabelWin").fontSize=sizeTitre;
			GUI.skin.GetStyle("GameLabelWin").alignment=TextAnchor.MiddleLeft;
			// The padded sample text sets a common width for the three legend rows; tSTotal adds
			// two gaps and 60 for the star icons so the block can be centred.
			Vector2 tTotal=GUI.skin.GetStyle("GameLabelWin").CalcSize(new GUIContent(": Achieve the Mission    "));
			float wD=3*Config.WidthRatio;
			float tSTotal=tTotal.x+wD*2+60*Config.WidthRatio;
			// The legend block starts 220 reference pixels above the bottom of the box.
			Rect tL=new Rect(Screen.width/2-tSTotal/2+wA,tRect.y+winSize*Config.HeightRealRatio-220*Config.HeightRealRatio,20*Config.WidthRatio,20*Config.HeightRatio);
			// 3 Etoiles
			GUI.DrawTexture(tL,starTextureOn);
			tL.x=tL.x+tL.width+3;
			// 2 Etoiles
			GUI.DrawTexture(tL,starTextureOn);
			tL.x=tL.x+tL.width+3;
			// 1 Etoiles
			GUI.DrawTexture(tL,starTextureOn);
			tL.x=tL.x+tL.width+5*Config.WidthRatio;
			// On affiche le texte pour 3étoiles.
			if(Config.currentMISSION.Type==7 || Config.currentMISSION.Type==103)
				GUI.Label(tL,": Landing Backwards","GameLabelWin");
			else if(Config.currentMISSION.Type==4 && Config.currentMISSION.opt3==1)
				GUI.Label(tL,": Don't use MachineGun","GameLabelWin");
			else if(Config.currentMISSION.Type==3 && Config.currentMISSION.opt1!=0)
				GUI.Label(tL,": Use all 3Stars Rings","GameLabelWin");
			else if(Config.currentMISSION.Type==107)
				GUI.Label(tL,": Grab the car in the Air","GameLabelWin");
			else if(Config.currentMISSION.Type==3 && Config.currentMISSION.opt2!=0)
				GUI.Label(tL,": Don't touch Rings","GameLabelWin");
			else if(Config.currentMISSION.Type==101)
				GUI.Label(tL,": Use Rocket to frighten","GameLabelWin");
			else if(Config.currentMISSION.Type==108) {
				if(Config.currentMISSION.opt3==0)
					GUI.Label(tL,": Don't use Rockets","GameLabelWin");
				else
					GUI.Label(tL,": Killed in swimming pool","GameLabelWin");
			}
			else if(Config.currentMISSION.Type==112 && Config.currentMISSION.opt3==0)
				GUI.Label(tL,": Don't use Rockets","GameLabelWin");
			// Maj9
			else if(Config.currentMISSION.Type==102)
				GUI.Label(tL,": No Collision + 3 RightSide","GameLabelWin");
			else if(Config.currentMISSION.Type==104)
				GUI.Label(tL,": No Collision + 3 Stars Way","GameLabelWin");
			else
				GUI.Label(tL,": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne+" "+Config.currentMISSION.star3+" "+Config.currentMISSION.starunite,"GameLabelWin");
			// 2 Etoiles
			tL.y=tL.y+24*Config.HeightRealRatio;
			// The row starts one star width plus wD further right, so its two stars line up under
			// the last two stars of the row above.
			tL.x=Screen.width/2-tSTotal/2+wA;
			tL.x=tL.x+tL.width+wD;
			GUI.DrawTexture(tL,starTextureOn);
			tL.x=tL.x+tL.width+3;
			// 1 Etoile
			GUI.DrawTexture(tL,starTextureOn);
			tL.x=tL.x+tL.width+5*Config.WidthRatio;
			// On affiche le texte pour 2 Etoiles
			// Maj9
			if(Config.currentMISSION.Type==102)
				GUI.Label(tL,": No Collision + 1 RightSide","GameLabelWin");
			else if(Config.currentMISSION.Type==104)
				GUI.Label(tL,": No Collision + 2 Stars Way","GameLabelWin");
			else
				GUI.Label(tL,": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne+" "+Config.currentMISSION.star2+" "+Config.currentMISSION.starunite,"GameLabelWin");
			// 1 ETOILE
			tL.y=tL.y+24*Config.HeightRealRatio;
			// The one-star row is shifted by two star widths, so its star lines up under the last
			// star of each row above.
			tL.x=Screen.width/2-tSTotal/2+wA;
			tL.x=tL.x+tL.width+wD;
			// Maj1
			tL.x=tL.x+tL.width+wD;
			GUI.DrawTexture(tL,starTextureOn);
			tL.x=tL.x+tL.width+5*Config.WidthRatio;
			if(Config.currentMISSION.Type==100)
				GUI.Label(tL,": Bird number   1","GameLabelWin");
			else
				GUI.Label(tL,": Achieve the Mission","GameLabelWin");
			
			// On affiche la grosse scrore
			tL.y=tL.y+34*Config.HeightRealRatio;
			// Style changes go onto the shared skin and stay there; the score line is centred with
			// a font 1.3 times bigger.
			GUI.skin.GetStyle("GameLabelWin").alignment=TextAnchor.MiddleCenter;
			GUI.skin.GetStyle("GameLabelWin").fontSize=Mathf.RoundToInt(sizeTitre*1.3f);
			string tScorePrefix="your ";
			if(Config.currentMISSION.Type==107)
				tScorePrefix="";
			GUI.Label(new Rect(0+wA,tL.y,Screen.width,20),tScorePrefix+Config.currentMISSION.starmsg+" : "+myScore+" "+Config.currentMISSION.starunite,"GameLabelWin");
			// Affichage des BOUTONS
			float tBV=0;
			// Maj9
			if(Config.currentMISSION.Type==100 && Config.winNbStar!=3) {
				// Fix pour mission 4 Etoiles
				tBV=100*Config.WidthRatio;
				if(GUI.Button(new Rect(Screen.width/2-tPX*2.2f/2+wA,tRect.y+winSize*Config.HeightRealRatio-tPY-15*Config.HeightRealRatio,tPX*2.2f,tPY),"Continue\nMission","LongBT")) {
					audioClic.Play();
					Application.LoadLevel(Application.loadedLevel);
				}
			} else  if(GUI.Button(new Rect(Screen.width/2-tPX-20*Config.WidthRatio+wA,tRect.y+winSize*Config.HeightRealRatio-tPY-15*Config.HeightRealRatio,tPX,tPY),"","RestartBT")) {
				audioClic.Play();
				Application.LoadLevel(Application.loadedLevel);
			}
				
			if(GUI.Button(new Rect(Screen.width/2+20*Config.WidthRatio+tBV+wA,tRect.y+winSize*Config.HeightRealRatio-tPY-15*Config.HeightRealRatio,tPX,tPY),"","MenuBT2")) {
				audioClic.Play();
				Application.LoadLevel("menu");
			}
		} else {
			// affichage boite de ratage
			GUI.DrawTexture(tRect,boxCompleteBackground,ScaleMode.StretchToFill);
			// affichage des bouttons
			if(GUI.Button(new Rect(Screen.width/2-tPX-20*Config.WidthRatio,tRect.y+15*Config.HeightRealRatio,tPX,tPY),"","RestartBT")) {
				audioClic.Play();
				Application.LoadLevel(Application.loadedLevel);
			}
				
			if(GUI.Button(new Rect(Screen.width/2+20*Config.WidthRatio,tRect.y+15*Config.HeightRealRatio,tPX,tPY),"","MenuBT2")) {
				audioClic.Play();
				Application.LoadLevel("menu");
			}
		}
	}
	// Calcul position et gestion son 2d en fin de mission
	public void Update() {
		if(stepDraw==0) return;
		if(stopPaleSound){
			// The rotors slow down toward speed 20 with a smooth time of 1.8 seconds.
			rotatePale1.setSpeedAbs(Mathf.SmoothDamp(rotatePale1.getSpeed(),20,ref velocity2,1.8f));
			rotatePale2.setSpeedAbs(Mathf.SmoothDamp(rotatePale2.getSpeed(),20,ref velocity3,1.8f));
		} else {
			// The helicopter volume drops by a third per second and stops just above 0.1; from 1.0
			// that takes about 2.7 seconds.
			float valV=myHeli.audio.volume-Time.deltaTime/3;
			if(valV>0.1f)
				myHeli.audio.volume=valV;
		}
		// on affiche la box
		if(isWin && stepDraw==3) {
			// scale grows by 7 per second, so each star reaches size 2 in about 0.29 seconds;
			// after the third star scale is held at 2.
			scale+=Time.deltaTime*7;
			// on anime les étoiles
			if(scale>2f) {
				if(currentShowStar<2) {
					currentShowStar++;
					scale=0;
				} else if(currentShowStar==2) scale=2;
			}
		} else {
			if(stepDraw==1) {
				wait2Sec+=Time.deltaTime;
				// Fin du BG sound
				if(audioFond.isPlaying) {
					// Linear fade: with waitCONSTANT 0.5, the volume is 0.5 after 0.25 seconds and
					// reaches 0 at the end.
					audioFond.volume=1-wait2Sec/waitCONSTANT;
				}
				if(wait2Sec>waitCONSTANT) {
					stepDraw=2;
					wait2Sec=0;
					audioFond.Stop();
				}
				return;
			}
			if(stepDraw==2 && !isWin) {
				// gldPosition
				currentY=Mathf.SmoothDamp(currentY,minYFail-20,ref velocity,0.8f);
				if(currentY<=minYFail) {
					currentY=minYFail;
					stepDraw=3;
				}
			} else if(stepDraw==2 && isWin) {
				// gldPosition
				currentY=Mathf.SmoothDamp(currentY,minYWin-10,ref velocity,0.8f);
				if(currentY<=minYWin) {
					currentY=minYWin;
					stepDraw=3;
					// au son de l'etoile
					if(!audioOnce && isWin)
						audio.PlayOneShot(audioStar);
					// audioOnce keeps the star sound from playing again.
					audioOnce=true;
				}
			}
		}
	}
}
