/*
 * Runs a Unity main-menu scene as a state machine keyed on the integer stepDraw: 0 main menu, -1
 * quit dialog, 10 promo panel, 1 mission select, 4 options, 5 credits, 6 interstitial wait, 2
 * loading, 3 load ready, 999 after the mission scene is released. Start locates the scene objects
 * and computes sizes; Update handles the back key, the loading and interstitial timers, and the
 * page-swipe animation; OnGUI draws immediate-mode widgets for the current state and moves
 * stepDraw on clicks. Every stepDraw change is paired with selectActiveMenu so the scene panels
 * and backgrounds match the drawn widgets. A mission launch runs launchMission, then
 * launchMission2 after a delay, then an async load held back by allowSceneActivation until the Go
 * button (or NOADS) releases it. Settings, star counts and page choice persist through PlayerPrefs
 * and the shared static Config.
 */
using UnityEngine;
using System.Collections;
public class Menu : MonoBehaviour {

	GameObject Menu1;
	GameObject Select;
	GameObject Option;
	GameObject Loading;
	GameObject Credit;

	private AdmobController admobController;

	private GUISkin guiskin;

	/// <summary>
	/// Current screen state read by Update and OnGUI; values are 0, -1, 1, 2, 3, 4, 5, 6, 10 and
	/// 999, where 999 matches no branch so nothing is drawn once the mission scene is released.
	/// </summary>
	int stepDraw;

	private GUITexture guiBackgroundMenu;
	private GUITexture guiBackgroundSelect;

	/// <summary>
	/// Seconds accumulated in the timed states 2 and 6; reset to 0 whenever one of those states
	/// ends or Reset runs.
	/// </summary>
	float wait2Sec;

	/// <summary>
	/// Static handle to the pending async mission load; set in launchMission2 and nulled whenever
	/// activation is allowed, so it is only valid in states 2 and 3.
	/// </summary>
	public static AsyncOperation loadingLevel;
	private AudioSource audioClic;

	private float padY_14;
	private float padX_10;
	/// <summary>
	/// True when the quit dialog should offer a third RATE button; computed once in
	/// setRateAndTabStar.
	/// </summary>
	private bool showRate;
	private RetourButton myRetourBT;
	private SimpleDiag mySimpleDiag;
	/// <summary>
	/// One-shot flag raised 0.2 s after a launch and cleared by OnGUI right after it shows the
	/// banner.
	/// </summary>
	private bool showAdmobNow;
	private Texture2D starOn;
	private Texture2D starOff;
	/// <summary>
	/// Set when YES is pressed so the YES button is redrawn with the red text and active background
	/// until the application exits.
	/// </summary>
	private bool showRedTxt;

	public Texture2D PancarteHeli;
	public Texture2D selectTxt;
	public Texture2D fondTxt3;
	public Texture2D selectBord1;
	public Texture2D selectBord2;
	public AudioSource AudioSelectTrans;
	public Texture2D barreTxt;
	private bool isAdMini;
	/// <summary>
	/// Stars earned per mission, indexed like Config.AllMissions; read by Reset, the unlock test
	/// and the select grid.
	/// </summary>
	int[] tabStar;

	public GameObject IASi6;
	public GameObject IASi6Select;

	/// <summary>
	/// Horizontal pixel offsets subtracted from the page origin for page 0 (X1) and page 1 (X2); a
	/// negative offset places the page to the right of centre.
	/// </summary>
	float selectCurrentX1;
	float selectCurrentX2;
	/// <summary>
	/// Unrounded distance travelled during a swipe; the rounded value feeds X1 and X2 so pages land
	/// on whole pixels.
	/// </summary>
	float selectCurrentXSmooth;
	/// <summary>
	/// 0 or 1 while a page is at rest, 100 while swiping to page 1, 101 while swiping back to page
	/// 0.
	/// </summary>
	int selectCurrentStep;
	float selectPageWidth;
	float selectPageHeight;
	float selectPageInitX;
	float selectPageInitY;
	float selectPageOffset = 20f;

	void Start() {
		// Hides the renderer of the object named m1out as soon as the scene starts.
		Utils.rendererEnable(GameObject.Find("m1out"), false);
		
		guiskin = (GUISkin)Resources.Load ("MainGui");

		guiBackgroundMenu = (GUITexture)GameObject.Find ("Background0").GetComponent (typeof(GUITexture));
		// Stretches both backgrounds to the full screen; selectActiveBg later decides which one is
		// enabled.
		guiBackgroundMenu.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		guiBackgroundSelect = (GUITexture)GameObject.Find ("Background1").GetComponent (typeof(GUITexture));
		guiBackgroundSelect.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		myRetourBT = (RetourButton)GameObject.Find("Retourbt").GetComponent(typeof(RetourButton));
		mySimpleDiag = (SimpleDiag)GameObject.Find("SimpleDiag").GetComponent(typeof(SimpleDiag));
		showRedTxt = false;

		admobController=null;
		
		Menu1 = GameObject.Find ("Menu1");
		Select = GameObject.Find ("Select");
		Option = GameObject.Find ("Option");
		Loading = GameObject.Find ("Loading");
		Credit = GameObject.Find ("Credit");

		starOn = (Texture2D)Resources.Load("img/staron");
		starOff = (Texture2D)Resources.Load("img/staroff");
		
		// Menu-screen advert copy, placed against the right edge at y 0; shown and hidden with the
		// main menu by selectActiveMenu.
		IASi6 = Instantiate(Resources.Load("IASAdvert")) as GameObject;
		IASi6.name = "IASAdvert";
		GUITexture mytexture=(GUITexture)IASi6.GetComponent(typeof(GUITexture));
		// Width scales with the screen and height keeps a 1.6 ratio; with WidthRatio 1 the box is
		// 181.25 by 290 pixels.
		float w=181.25f*Config.WidthRatio;
		float h=w*1.6f;
		mytexture.pixelInset = new Rect (Screen.width-w-0*Config.WidthRatio, 0f, w, h);

		// A second copy of the same prefab, vertically centred on the right, kept inactive until a
		// mission dialog opens on the select screen.
		IASi6Select = Instantiate(Resources.Load("IASAdvert")) as GameObject;
		IASi6Select.name = "IASAdvertSelect";
		mytexture=(GUITexture)IASi6Select.GetComponent(typeof(GUITexture));
		w=181.25f*Config.WidthRatio;
		h=w*1.6f;
		mytexture.pixelInset = new Rect (Screen.width-w, Screen.height/2f-h/2f, w, h);
		mytexture.enabled=false;
		IASi6Select.SetActive(false);
		
		// Must run before Reset, which reads tabStar[17] when returning from a mission.
		setRateAndTabStar();
		Reset ();
		// Undoes any listener pause left from an earlier scene unless the player muted everything.
		if (!Config.muteAll){
			AudioListener.pause=false;
		}

		audioClic = GameObject.Find ("ClicButton").audio;
		// Scaled margins reused by most buttons placed against the screen edges in OnGUI.
		padY_14=14*Config.HeightRealRatio;
		padX_10=10*Config.WidthRatio;

		// With ads enabled this creates or reuses the ad controller and may switch stepDraw to 6,
		// so it runs after Reset has set the base state.
		if (!Config.NOADS){
			DrawAdmob();
		}
		// Select-page size and origin, centred horizontally; SelectScreenSwipeL scheduled by Reset
		// runs 0.7 s later, after these values exist.
		selectPageWidth = Mathf.RoundToInt(708.75f*Config.WidthRealRatio);
		selectPageHeight = 353.75f*Config.HeightRealRatio; // 530*0.667 
		selectPageInitX = Screen.width / 2f - selectPageWidth / 2f;
		selectPageInitY = 56.25f*Config.HeightRealRatio;
		selectPageOffset = Mathf.RoundToInt(20*Config.WidthRealRatio);

		// Restores the last viewed select page; X1 and X2 start at 0, so the resting page draws at
		// its origin.
		selectCurrentStep = Config.SelectPage;
	}
	void Update() 
	{
		// Android reads the Back input button, other platforms the Escape key; both branches apply
		// the same rules.
		if (Application.platform == RuntimePlatform.Android ) {
			if (Input.GetButtonDown ("Back")) { // show quit diag
				// From the main menu the back key opens the quit dialog instead of leaving.
				if (stepDraw == 0) {
					audioClic.Play();
					stepDraw = -1;
					selectActiveMenu ("Quit");
				} else if (stepDraw == 1 && mySimpleDiag.getShowDialog() != 0){ //from select, cancel info box
					retourSimpleDiag();
				} else if (stepDraw != 2 && stepDraw != 3){
					Reset();
					audioClic.Play();
				} else if (stepDraw == 3 || stepDraw == 2){ // cancel the loading	
					// During loading, back lets the pending load complete, drops the handle, hides
					// the banner and reloads the Menu scene.
					loadingLevel.allowSceneActivation = true;
					loadingLevel = null;
					hideAdmob();
					Application.LoadLevel("Menu");
				}
			}
		}else if (Input.GetKeyDown(KeyCode.Escape)){ // show quit diag
			if (stepDraw == 0) {
				audioClic.Play();
				stepDraw = -1;
				selectActiveMenu ("Quit");
			} else if (stepDraw == 1 && mySimpleDiag.getShowDialog() != 0){ //from select, cancel info box
				retourSimpleDiag();
			} else if (stepDraw != 2 && stepDraw != 3){
				Reset();
				audioClic.Play();
			} else if (stepDraw == 3 || stepDraw == 2){ // cancel the loading	
				loadingLevel.allowSceneActivation = true;
				loadingLevel=null;
				hideAdmob();
				Application.LoadLevel("Menu");
			}
		}
		// Loading waits at least 3.8 s with ads (no minimum with NOADS) and until progress passes
		// 0.8; with activation held back, progress stops short of 1, so 0.8 marks the load as
		// ready for the Go button.
		if (stepDraw == 2) { // Launching Mission
			wait2Sec += Time.deltaTime;
			if (wait2Sec>3.8f || Config.NOADS ){// timeout for avoiding fade to start
				if (loadingLevel != null && loadingLevel.progress > 0.8f) {
					stepDraw=3;
					wait2Sec = 0f;
				}
			}
		} else 	if (stepDraw == 6) { // launching Interstitial
			// The interstitial wait state returns to the select screen after one second.
			wait2Sec += Time.deltaTime;
			if (wait2Sec > 1f) {
				stepDraw=1;
				wait2Sec = 0f;
			}
		} else 	if (stepDraw == 1) { // Update() on the Select zone
			// Advances the page-swipe animation that OnGUI draws.
			UpdateSelectScreen();
		}
	}


	void setRateAndTabStar(){
		//for save with star medals.
		tabStar=new int[Config.AllMissions.Count];
		int totalStar=0;
		for (int i=0; i<Config.AllMissions.Count;i++){
			int missionStar=PlayerPrefs.GetInt("mission_"+Config.AllMissions[i].Id.ToString(), 0);
			tabStar[i]=missionStar;
			totalStar+=missionStar;
		}
		showRate=false;
		int missionRate = PlayerPrefs.GetInt ("already_rate", 0);
		// Rate is offered only if never used and more than 6 stars exist: three missions at 3
		// stars give 9 and show it, three at 2 stars give 6 and do not.
		if (missionRate ==0 && totalStar>6){ // then show rate message
			showRate=true;
		}
	}

	void OnEnable() {
		// Resumes the music where the loading screen stored it in Config.AudioTime, then plays
		// unless music is muted.
		audio.time = Config.AudioTime;
		if (!(audio.isPlaying) && !Config.muteMusic) {
			audio.Play ();
		}
	}

	void OnApplicationFocus() { // test in update, because iOS openURL call it, and Sound StopPlaying and wait too long for sound to resume
		// Coming back into focus during the interstitial wait goes straight to the select screen
		// instead of waiting out the timer.
		if (stepDraw == 6) { // Interstitial, wait 1sec to show to avoid black screen in background.
			stepDraw=1;
			wait2Sec = 0f;
		}
	}
	public void launchMission(int idMission){
		// Hides the select-screen advert that opens with the mission dialog.
		IASi6Select.SetActive(false);

		audioClic.Play();
		// Out-of-range indexes abort with an optional debug log; nbMISSION is stored 1-based, so
		// index 0 becomes mission 1.
		if (idMission >= Config.AllMissions.Count){
			if (Config.DEBUG){
				Utils.Log("Erreur, mission non trouvée");
			}
			return;
		} else {
			Config.currentMISSION = Config.AllMissions [idMission];
			Config.nbMISSION = idMission + 1;
		}
		Config.showIntro = true;
		GoogleAnalytics.Instance.LogScreen("Mission "+Config.nbMISSION);

		// The actual load starts 0.4 s later in launchMission2.
		Invoke ("launchMission2", 0.4f);
	}
	public void launchMission2(){
		// Closes the mission dialog and back button before switching to the Loading panel.
		mySimpleDiag.showDialog(0);
		myRetourBT.showButton=false;
		selectActiveMenu ("Loading");
		//load the scene :
		loadingLevel = Application.LoadLevelAsync (Config.currentMISSION.Scene);
		// Holds the new scene back so the player stays on the loading screen until state 3
		// releases it.
		loadingLevel.allowSceneActivation = false;
		// The banner flag is raised 0.2 s later and consumed by OnGUI in the loading branch.
		Invoke ("showAdmobLaunch", 0.2f);
		stepDraw = 2; // wait loading
	}
	void showAdmobLaunch(){
		showAdmobNow = true;
	}
	
	void Reset() {
		// comeFromOpengl is set by the Go button before the mission scene activates, so a Menu
		// scene loaded afterwards opens on the select screen.
		if (Config.comeFromOpengl){ //from OpenGL de retour
			stepDraw = 1; // Select
			myRetourBT.showButton=true;
			selectActiveMenu ("Select");
			// After mission 18 with page 0 still showing, the grid slides automatically to page 1
			// after 0.7 s.
			if (Config.nbMISSION==18 && tabStar[17]>=0 && Config.SelectPage==0){ // Check if the next 20... is empty, so make the animation
				Invoke("SelectScreenSwipeL", 0.7f);
			}
		} else {
			stepDraw = 0; // Menu
			myRetourBT.showButton=false;
			selectActiveMenu ("Menu");
		} 
		// The flag is consumed here so later Resets, such as from the back key, return to the main
		// menu.
		Config.comeFromOpengl = false;
		showAdmobNow = false;
		wait2Sec = 0f;
		mySimpleDiag.showDialog(0);
	}

	/// <summary>
	/// Each of Select, Option, Credit and Loading is active only for its own name; Menu1 and the
	/// menu advert only for Menu; Quit and PubHeli enable no panel and just hide both backgrounds.
	/// </summary>
	void selectActiveMenu(string strMenu) {

		if (strMenu.Equals ("Menu")) {
			Menu1.SetActive (true);
			selectActiveBg (0);
			IASi6.SetActive(true);
		} else {
			Menu1.SetActive (false);
			IASi6.SetActive(false);
		}

		if (strMenu.Equals ("Select")) {
			Select.SetActive (true);
			selectActiveBg (1);
		} else {
			Select.SetActive (false);
		}
		if (strMenu.Equals ("Quit")) {
			selectActiveBg (2);
		}
		if (strMenu.Equals ("PubHeli")) {
			selectActiveBg (2);
		}
		if (strMenu.Equals ("Option")) {
			Option.SetActive (true);
			selectActiveBg (1);
		} else {
			Option.SetActive (false);
		}
		if (strMenu.Equals ("Credit")) {
			Credit.SetActive (true);
			selectActiveBg (1);
		} else {
			Credit.SetActive (false);
		}
		if (strMenu.Equals ("Loading")) {
			Loading.SetActive (true);
			selectActiveBg (1);
		} else {
			Loading.SetActive (false);
		}
	}
	/// <summary>
	/// 0 shows the menu background, 1 the select background, any other value hides both.
	/// </summary>
	void selectActiveBg(int num) {
		if (num == 0) {
			guiBackgroundMenu.enabled = true;
			guiBackgroundSelect.enabled = false;
		} else if (num == 1) {
			guiBackgroundMenu.enabled = false;
			guiBackgroundSelect.enabled = true;
		} else {
			guiBackgroundMenu.enabled = false;
			guiBackgroundSelect.enabled = false;
		}
	}
	/// <summary>
	/// Returns to the main menu from outside OnGUI, with the click sound.
	/// </summary>
	public void retourBT() {
		stepDraw = 0;
		selectActiveMenu ("Menu");
		audioClic.Play();
	}
	/// <summary>
	/// Closes the mission dialog and the select-screen advert that opened with it.
	/// </summary>
	public void retourSimpleDiag() {
		mySimpleDiag.showDialog(0);
		audioClic.Play();
		IASi6Select.SetActive(false);
	}
	void hideAdmob(){
		// The controller stays null when NOADS skips DrawAdmob, so every ad call is guarded.
		if (admobController !=null){
			admobController.hideAd();
		}
	}
	void showAdmob(){
		if (admobController !=null){
			admobController.showAd();
		}
	}
	void DrawAdmob(){
		// An existing object named Admob is reused and may show an interstitial at once; a new one
		// only starts loading one, so the first visit never shows an interstitial.
		if (GameObject.Find("Admob")){
			admobController = (AdmobController)GameObject.Find("Admob").GetComponent(typeof(AdmobController));
			LoadAndDisplayInt(false);
		} else{
			GameObject newGO = Instantiate(Resources.Load("Admob")) as GameObject;
			newGO.name="Admob";
			admobController = (AdmobController)newGO.GetComponent(typeof(AdmobController));
			admobController.initInterstitial();
			admobController.loadInterstitial();
		}
		// Cached for the loading screen, which draws a small mission title instead of the loading
		// box when this is true.
		isAdMini=admobController.isAdMini();
	}
	void LoadAndDisplayInt(bool force){
		if (admobController !=null){
			// Interstitials are tried on even values of nbMissionJouer: count 0 and loaded shows
			// one and goes to 1; the next visit only advances to 2; the one after shows again.
			if (force ||(Config.nbMissionJouer%2)==0){
				// If not yet loaded the count is left unchanged, so the next visit tries again.
				if(admobController.isInterstitielLoaded()){
					Config.nbMissionJouer++;
					if (!force){
						// Non-forced shows enter state 6, which draws a waiting message and
						// returns to select after 1 s.
						stepDraw=6; //Interstital
						wait2Sec=0;
					}
					admobController.showInterstitial();
					// Requests the next interstitial one second after showing this one.
					Invoke("ReloadIntAdmob",1); // reload later
				}else{ //Interstitial
					admobController.loadInterstitial();
				}
			} else{
				if (!admobController.isInterstitielLoaded()){
					admobController.loadInterstitial();
				}
				// Odd counts only preload; a forced call on an odd count leaves the count
				// unchanged.
				if (!force){
					Config.nbMissionJouer++;
				}
			}
		}
	}
	void ReloadIntAdmob() {
		if (admobController !=null){
			admobController.loadInterstitial();
		}
	}

	void SendStat(){ // Stat mutiGames
		// The firstlaunch key chooses between a first-launch request and a revisit request, and is
		// set on the first call so later launches take the revisit branch.
		int firstLaunch=PlayerPrefs.GetInt("firstlaunch",0);
		if (firstLaunch==0) {
			PlayerPrefs.SetInt("firstlaunch",1);
			string urlString="http://www.mh-production.fr/heli/version.php?do=new&type=heli3fi6";
			WWW www = new WWW(urlString);
			StartCoroutine(WaitForGetRequest(www,0));
		} else {
			string urlString="http://www.mh-production.fr/heli/version.php?do=visit&type=heli3fi6";
			WWW www = new WWW(urlString);
			StartCoroutine(WaitForGetRequest(www,1));
		}
	}
	IEnumerator WaitForGetRequest(WWW www,int type) { 
		// Waits for the request to finish before reading error or text.
		yield return www;
		if (www.error == null) {
			if (Config.DEBUG){
				if (type==0){
					Debug.Log("Stat Ok : FirstLaunch");
				}
				if (type==1){
					Debug.Log("Stat Ok : ReLaunch");
				}
			}
			if (www.text.Length>0){
				// The first line of the response is read as the ad provider number and saved only
				// when it differs from Config.PubProvider.
				string[] arrayResp=www.text.Split("\n"[0]);
				int pubprovider=int.Parse(arrayResp[0]);
				if (pubprovider!=Config.PubProvider){
					Config.PubProvider=pubprovider;
					PlayerPrefs.SetInt("pubprovider",pubprovider);
					PlayerPrefs.Save ();
				}
			}
		}   
		else {
			if (Config.DEBUG){
				Debug.Log("Stat Error : " + www.error);
			}
		}    
	}
	void OnApplicationPause(bool isPause){ 
		// On resume the listener is paused again if everything is muted; pause and resume are
		// forwarded to the ad controller when one exists.
		if (!isPause && Config.muteAll){
			AudioListener.pause=true;
		}
		if (isPause && admobController !=null){
			admobController.pauseAd();
		}
		if (!isPause && admobController !=null){
			admobController.resumeAd();
		}
	}
	void launchFacebook (){
		// Logs an analytics event and opens an external page in the browser.
		GoogleAnalytics.Instance.LogEvent ("Facebook", "Facebook button", string.Empty, 0);
		Application.OpenURL("https://www.facebook.com/NorvoDex38");
	}
	void OnGUI() {
		// The skin and the three promo button backgrounds are set every frame from Config, so
		// image changes show up without reloading.
		GUI.skin = guiskin;
		GUI.depth = 2;

		GUI.skin.GetStyle("PubiconBT").normal.background=Config.ias_imageicon1;
		GUI.skin.GetStyle("PubBT1").normal.background=Config.ias_image1;
		GUI.skin.GetStyle("PubBT2").normal.background=Config.ias_image2;
		GUI.skin.GetStyle("PubBT3").normal.background=Config.ias_image3;

		if (stepDraw==0) { // Menu
			// Three buttons stack upward from the bottom left: Option at the bottom, Contact above
			// it and Credit above that, each gap being padY_14; the later y values repeat the
			// earlier heights to stack correctly.
			float Btw = 111.875f * Config.WidthRatio; // 168 * 0.667 * ratio
			float Bth = 68.75f * Config.HeightRealRatio; // 103 * 0.667 
			if (GUI.Button(new Rect (padX_10*3, Screen.height - padY_14 - Bth, Btw, Bth), "", "OptionBT")) {
				stepDraw=4;
				selectActiveMenu("Option");
				audioClic.Play();
			}
			Btw = 101.25f * Config.WidthRatio; // 152 * 0.667
			Bth = 53.125f * Config.HeightRealRatio; // 80 * 0.667
			if (GUI.Button(new Rect (padX_10*2,Screen.height-padY_14-68.75f*Config.HeightRealRatio-padY_14-Bth, Btw, Bth), "", "ContactBT")) {
				stepDraw=5;
				selectActiveMenu("Credit");
				audioClic.Play();
			}
			Btw = 93.75f * Config.WidthRatio; // 140 * 0.667
			Bth = 42.5f * Config.HeightRealRatio; // 64 * 0.667
			if (GUI.Button(new Rect (padX_10,Screen.height - padY_14 - 68.75f*Config.HeightRealRatio - padY_14 - 53.125f*Config.HeightRealRatio - padY_14 - Bth, Btw, Bth), "", "CreditBT")) {
				launchFacebook();
			}

			Btw=150*Config.WidthRatio; 
			Bth=71.052635f*Config.HeightRealRatio;
			// Play sits 24 scaled pixels right of centre and starts 20 pixels above the vertical
			// middle.
			if (GUI.Button (new Rect (Screen.width / 2f - Btw / 2f+24*Config.WidthRatio, Screen.height / 2f - 20*Config.HeightRealRatio, Btw, Bth), "", "PlayBT")) {
				stepDraw=1;
				selectActiveMenu("Select");
				audioClic.Play();
				// Config.StatOnce lets only the first Play of a run send the launch statistic.
				if (!Config.StatOnce){
					Config.StatOnce=true;
					SendStat();
				}
			}
			float Ichw = 75*Config.WidthRatio;
			// The sign is a square 1.1 times the icon size in the top-right corner, with the icon
			// centred inside: Ichw 75 gives Ichh 82.5 and an inset of 3.75 on each side.
			float Ichh = Ichw*1.1f;
			GUI.DrawTexture(new Rect(Screen.width-Ichh, 0, Ichh, Ichh), PancarteHeli);
			if (GUI.Button(new Rect(Screen.width-Ichw-(Ichh-Ichw)/2, (Ichh-Ichw)/2, Ichw, Ichw), "", "PubiconBT")) {
				stepDraw=10; //Heli promo
				selectActiveMenu("PubHeli");
				audioClic.Play();
			}
		} else if (stepDraw==10) { // Menu -> Pancarte promo
			// Font sizes are written into the shared skin styles each frame, so other states that
			// use the same styles set their own sizes again.
			int fsduw= Mathf.RoundToInt(35*Config.WidthRatio);
			GUI.skin.GetStyle("CreditTitre").fontSize=fsduw;
			int fsd= Mathf.RoundToInt(20*Config.WidthRatio);
			GUI.skin.GetStyle("CreditText").fontSize=fsd;
			GUI.skin.GetStyle("LongBT").fontSize=Mathf.RoundToInt(20*Config.WidthRatio);
			GUI.skin.GetStyle("LongBT").padding.top=Mathf.RoundToInt(-2*Config.HeightRatio);
			
			GUI.Label(new Rect(0,20f*Config.HeightRealRatio,Screen.width,fsduw), "More Games", "CreditTitre");
			
			GUI.skin.GetStyle("CreditText").normal.textColor=Color.white;
			GUI.Label(new Rect(0,20f*Config.HeightRealRatio+fsduw,Screen.width,fsd),"from MH Production", "CreditText");
			GUI.skin.GetStyle("CreditText").normal.textColor=Color.black;
			// The promo strip starts 116 scaled pixels from the top, below the two titles.
			ShowIASPerso(116*Config.HeightRealRatio);
			float btnWdQuit=90.625f*Config.WidthRatio; // 136
			float btnHtQuit=81.25f*Config.HeightRealRatio; 
			if (GUI.Button(new Rect (Screen.width-padX_10-btnWdQuit,Screen.height-padY_14-btnHtQuit, btnWdQuit, btnHtQuit), "", "RetourBT")) {
				stepDraw=0;
				selectActiveMenu("Menu");
				audioClic.Play();
			}
		} else if (stepDraw==-1) { // Quit Diag
			float widBoxQuit = 380*Config.WidthRatio; // 570
			float htBoxQuit = 260*Config.HeightRealRatio;
			float posxBoxQuit = Screen.width/2f-widBoxQuit/2f;
			float posyBoxQuit = 10f*Config.HeightRealRatio;
			float BtWQuit = 115*Config.WidthRatio;
			float BtHQuit = 56.25f*Config.HeightRealRatio;
			float BtPosYQuit=75;
			int fsduw= Mathf.RoundToInt(35*Config.WidthRatio);
			GUI.skin.GetStyle("CreditTitre").fontSize=fsduw;
			GUI.skin.GetStyle("LongBT").fontSize=Mathf.RoundToInt(20*Config.WidthRatio);
			GUI.skin.GetStyle("LongBT").padding.top=Mathf.RoundToInt(-2*Config.HeightRatio);
			GUI.Label(new Rect(0,posyBoxQuit+16f*Config.HeightRealRatio, Screen.width, fsduw), "Do you want to QUIT ?", "CreditTitre");
			
			float marginWid = 30f*Config.WidthRatio; // 45
			// With RATE, three buttons and two margins are centred: BtWQuit 115 and margin 30
			// start at centre minus 202.5; without RATE two buttons start at centre minus 130.
			float posx=Screen.width/2f-marginWid-BtWQuit*1.5f;
			if (!showRate ){
				posx=Screen.width/2f-BtWQuit-marginWid/2f;
			} //only Yes and No Button
			
			// The LongBT style is shared, so its background is saved here and restored after YES
			// for the buttons drawn later.
			Texture2D tmpBg=GUI.skin.GetStyle("LongBT").normal.background;
			if (showRedTxt){
				GUI.skin.GetStyle("LongBT").normal.textColor=new Color(0.93333333333f,0.18039215686f,0.18039215686f);
				GUI.skin.GetStyle("LongBT").normal.background=GUI.skin.GetStyle("LongBT").active.background;
			}
			if (GUI.Button(new Rect(posx, posyBoxQuit+BtPosYQuit*Config.HeightRealRatio, BtWQuit, BtHQuit), "YES", "LongBT")) {
					showRedTxt=true;
					Application.Quit();
			}
			GUI.skin.GetStyle("LongBT").normal.textColor=Color.white;
			GUI.skin.GetStyle("LongBT").normal.background=tmpBg;
			
			if (showRate ){
				posx=posx+BtWQuit+marginWid;
				if (GUI.Button(new Rect(posx, posyBoxQuit+BtPosYQuit*Config.HeightRealRatio, BtWQuit, BtHQuit), "RATE", "LongBT")) {
					// Stores already_rate so setRateAndTabStar hides RATE on later runs.
					PlayerPrefs.SetInt("already_rate", 1);
					GoogleAnalytics.Instance.LogEvent ("Rate", "Rate the game", string.Empty, 0);
					Application.OpenURL("market://details?id="+Config.BundleID);
				}
			}
			// NO always follows the last drawn button, whether that is YES or RATE.
			posx=posx+BtWQuit+marginWid;
			if (GUI.Button(new Rect(posx, posyBoxQuit+BtPosYQuit*Config.HeightRealRatio, BtWQuit, BtHQuit), "NO", "LongBT")) {
				selectActiveMenu("Menu");
				stepDraw=0;
				audioClic.Play();
			}
			ShowIASPerso(posyBoxQuit+180f*Config.HeightRealRatio);
		} else if (stepDraw==1) { // Select
			// The back button is shown only while no mission dialog is open.
			if (mySimpleDiag.getShowDialog()==0){
				myRetourBT.showButton=true;
			}else{
				myRetourBT.showButton=false;
			}
			float selectX=156.25f*Config.WidthRealRatio; // 250 x 80
			float selectY=52.5f*Config.HeightRealRatio;
			// During a swipe both pages are drawn at their moving offsets; at rest only the
			// current page is drawn.
			if (selectCurrentStep==100 || selectCurrentStep==101){ //Transition
				ShowSelectScreen(0);
				ShowSelectScreen(1);
			} else{
				ShowSelectScreen(selectCurrentStep);
			}
			GUI.DrawTexture(new Rect(0,0,40.625f*Config.WidthRealRatio,Screen.height),selectBord1);
			float bordX=48.125f*Config.WidthRealRatio;
			GUI.DrawTexture(new Rect(Screen.width-bordX,0,bordX,Screen.height),selectBord2);
			// Page 0 has two ways to swipe forward, page 1 one way back; during a swipe the inert
			// third style is drawn and clicks do nothing.
			if (selectCurrentStep==0){
				if (GUI.Button(new Rect(533.75f*Config.WidthRealRatio,1*Config.HeightRealRatio,selectX,selectY),"","SelectPageBT1")){
					SelectScreenSwipeL();
				}
				selectX=53.125f*Config.WidthRealRatio;
				selectY=53.125f*Config.HeightRealRatio;
				if (GUI.Button(new Rect(Screen.width-selectX-1*Config.WidthRealRatio,322.5f*Config.HeightRealRatio,selectX,selectY),"","FlecheMore")){
					SelectScreenSwipeL();
				}
			} else if (selectCurrentStep==1){
				if (GUI.Button(new Rect(533.75f*Config.WidthRealRatio,1*Config.HeightRealRatio,selectX,selectY),"","SelectPageBT2")){
					SelectScreenSwipeR();
				}
			} else{
				GUI.Button(new Rect(533.75f*Config.WidthRealRatio,1*Config.HeightRealRatio,selectX,selectY),"","SelectPageBT3");
			}
			int fs= Mathf.RoundToInt(19*Config.WidthRatio);
			GUI.skin.GetStyle("LoadingLB").fontSize=fs;
			float checkW=81.25f*Config.WidthRatio;
			float checkH=56.25f*Config.HeightRealRatio;
			float margin=12.5f*Config.WidthRatio;
			Vector2 tdm=GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent("Choose your Control : "));
			// Centres the label plus three toggles and their margins inside 90% of the screen
			// width.
			float leftShift = (Screen.width * 0.9f - (tdm.x + margin + checkW + margin + margin + checkW + margin + margin + checkW)) / 2;
			Utils.drawOutline ("LoadingLB", "Choose your Control :", 

				new Rect (leftShift, Screen.height - 14*Config.HeightRealRatio - tdm.y , tdm.x, tdm.y), 
			                   GUI.skin.GetStyle ("LoadingLB").normal.textColor, 

				new Color (1.0f, 1.0f, 1.0f), 2);

			// Each toggle is drawn on only for the current Config.Pad; acting only when a
			// different one is switched on makes the three behave as radio buttons, saving pad and
			// opening dialog 3.
			bool Checktmp=GUI.Toggle(new Rect(leftShift+tdm.x+margin, Screen.height-3*Config.HeightRealRatio-checkH, checkW, checkH), (Config.Pad==1), "", "TogglePad");
			if (Checktmp && Config.Pad!=1){
				audioClic.Play();
				Config.Pad=1;
				PlayerPrefs.SetInt("pad",1);	
				if (Config.DEBUG){
					Debug.Log ("Config.Pad=1");
				}
				mySimpleDiag.showDialog(3);
			}
			Checktmp=GUI.Toggle(new Rect(leftShift+tdm.x+margin+checkW+margin+margin, Screen.height-3*Config.HeightRealRatio-checkH, checkW, checkH), (Config.Pad==0), "", "ToggleGyro");
			if (Checktmp && Config.Pad!=0){
				audioClic.Play();
				Config.Pad=0;
				PlayerPrefs.SetInt("pad",0);	
				if (Config.DEBUG){
					Debug.Log ("Config.Pad=0");
				}
				mySimpleDiag.showDialog(3);
			}
			Checktmp=GUI.Toggle(new Rect(leftShift+tdm.x+margin+checkW+margin+margin+margin+margin+checkW, Screen.height-3*Config.HeightRealRatio-checkH, checkW, checkH), (Config.Pad==2), "", "TogglePad2");
			if (Checktmp && Config.Pad!=2){
				audioClic.Play();
				Config.Pad=2;
				PlayerPrefs.SetInt("pad",2);	
				if (Config.DEBUG){
					Debug.Log ("Config.Pad=2");
				}
				mySimpleDiag.showDialog(3);
			}
		} else if (stepDraw==6) { // wait interstitial with text
			// Only a centred waiting message is drawn while the interstitial covers the screen.
			GUI.skin.GetStyle("LoadingLB").fontSize=Mathf.RoundToInt(18*Config.WidthRatio); 
			string Title = "LOADING interstitiel, PLEASE WAIT...";
			Vector2 tdm=GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent(Title));

			Utils.drawOutline ("LoadingLB", Title, 
			                   new Rect (Screen.width / 2f - tdm.x / 2f, Screen.height / 2f - tdm.y / 2f, tdm.x, tdm.y), 
			                   GUI.skin.GetStyle ("LoadingLB").normal.textColor, 
			                   new Color (1.0f, 1.0f, 1.0f), 2);
			
		} else if (stepDraw==4) { // Option
			int fsOpt = Mathf.RoundToInt(19*Config.WidthRatio);
			GUI.skin.GetStyle("OptionToggle").fontSize=fsOpt;
			// A negative right overflow narrows the toggle's clickable area relative to its
			// rectangle.
			GUI.skin.GetStyle("OptionToggle").overflow.right=Mathf.RoundToInt(-333.125f*Config.WidthRatio);
			float wTxtOpt=375f*Config.WidthRatio;
			float hTxtOpt=31.25f*Config.HeightRealRatio;
			float yTxtOpt=93.75f*Config.HeightRealRatio;
			float xTxtOpt=(Screen.width-wTxtOpt)/2+50f*Config.WidthRatio;
			bool bt_tmp;
			// Rows are spaced two row-heights apart; each toggle only writes PlayerPrefs and
			// Config when its value actually flips.
			bt_tmp=GUI.Toggle(new Rect(xTxtOpt, yTxtOpt+(hTxtOpt+hTxtOpt)*0, wTxtOpt, hTxtOpt),Config.forceLOWFPS, "Increase FPS", "OptionToggle");
			if (bt_tmp!=Config.forceLOWFPS){
				Config.forceLOWFPS = bt_tmp;
				audioClic.Play();
				// forceLOWFPS also sets Config.LOW_FPS directly so it applies without a restart.
				if (bt_tmp){
					PlayerPrefs.SetInt("forcelowfps",1);
					Config.LOW_FPS=true; // add on 04/02/2016
				}else{
					PlayerPrefs.SetInt("forcelowfps",0);
					Config.LOW_FPS=false; // add on 04/02/2016
				}
				if (Config.DEBUG){
					Debug.Log ("Config.forceLOWFPS = " + bt_tmp.ToString());
				}
			}
			bt_tmp=GUI.Toggle(new Rect(xTxtOpt, yTxtOpt+(hTxtOpt+hTxtOpt)*1, wTxtOpt, hTxtOpt),Config.leftHand, "Left-Handed Mode", "OptionToggle");
			if (bt_tmp!=Config.leftHand){
				Config.leftHand = bt_tmp;
				audioClic.Play();
				if (bt_tmp){
					PlayerPrefs.SetInt("lefthand",1);
				}else{
					PlayerPrefs.SetInt("lefthand",0);
				}
				if (Config.DEBUG){
					Debug.Log ("Config.leftHand = " + bt_tmp.ToString());
				}
			}
			bt_tmp=GUI.Toggle(new Rect(xTxtOpt, yTxtOpt+(hTxtOpt+hTxtOpt)*2, wTxtOpt, hTxtOpt),Config.muteAll, "Mute All Sounds", "OptionToggle");
			if (bt_tmp!=Config.muteAll){
				Config.muteAll = bt_tmp;
				audioClic.Play();
				if (bt_tmp){
					PlayerPrefs.SetInt("muteall",1);
					// Mute-all pauses the whole AudioListener, not just this object's music.
					AudioListener.pause=true;
				}else{
					PlayerPrefs.SetInt("muteall",0);
					AudioListener.pause=false;
				}
				if (Config.DEBUG){
					Debug.Log ("Config.muteAll = " + bt_tmp.ToString());
				}
			}
			bt_tmp=GUI.Toggle(new Rect(xTxtOpt, yTxtOpt+(hTxtOpt+hTxtOpt)*3, wTxtOpt, hTxtOpt),Config.muteMusic, "Mute Music", "OptionToggle");
			if (bt_tmp!=Config.muteMusic){
				Config.muteMusic = bt_tmp;
				audioClic.Play();
				if (bt_tmp){
					PlayerPrefs.SetInt("mutemusic",1);
					// Mute-music only stops or restarts this object's AudioSource.
					audio.Stop();
				}else{
					PlayerPrefs.SetInt("mutemusic",0);
					audio.Play();
				}
				if (Config.DEBUG){
					Debug.Log ("Config.muteMusic = " + bt_tmp.ToString());
				}
			}
			bt_tmp=GUI.Toggle(new Rect(xTxtOpt, yTxtOpt+(hTxtOpt+hTxtOpt)*4, wTxtOpt, hTxtOpt),Config.skipIntro, "Skip Instructions", "OptionToggle");
			if (bt_tmp!=Config.skipIntro){
				Config.skipIntro = bt_tmp;
				audioClic.Play();
				if (bt_tmp){
					PlayerPrefs.SetInt("skipintro",1);
				}else{
					PlayerPrefs.SetInt("skipintro",0);
				}
				if (Config.DEBUG){
					Debug.Log ("Config.skipIntro = " + bt_tmp.ToString());
				}
			}

			float btnWd=90.625f*Config.WidthRatio; // 136
			float btnHt=81.25f*Config.HeightRealRatio; 
			if (GUI.Button(new Rect (Screen.width-padX_10-btnWd,Screen.height-padY_14-btnHt, btnWd, btnHt), "", "RetourBT")) {
				stepDraw=0;
				selectActiveMenu("Menu");
				audioClic.Play();
			}
		} else if (stepDraw==5) { // credit Intro
			float btnWd=90.625f*Config.WidthRatio;
			float btnHt=81.25f*Config.HeightRealRatio;
			if (GUI.Button(new Rect (Screen.width-padX_10-btnWd,Screen.height-padY_14-btnHt, btnWd, btnHt), "", "RetourBT")) {
				stepDraw=0;
				selectActiveMenu("Menu");
				audioClic.Play();
			}
		} else if (stepDraw==2 || stepDraw==3) { // Loading...
			// The music position is saved before stopping so OnEnable can resume from it later.
			if (audio.isPlaying){
				Config.AudioTime=audio.time;
			}
			audio.Stop();
			// Shows the banner once, when launchMission2's delayed flag has been raised.
			if (showAdmobNow){
				showAdmob();
				showAdmobNow=false;
			}
			float btnWdGo=93.75f*Config.WidthRatio; // 140
			float btnHtGo=93.75f*Config.WidthRatio; 
			float padXBtnGo=37.5f*Config.WidthRatio; // 56
			float padYBtnGo=65.625f*Config.HeightRealRatio; // 98
			float xshift=37.5f*Config.WidthRatio;
			float yshift=37.5f*Config.HeightRealRatio;
			// The objective line and mission title or loading box are drawn only when ads are
			// enabled.
			if (!(Config.NOADS)){ // pas soucis d'affichage des titres des mission pour plus léger, les titres sont différents de toute facon ^^
				string nomMission="Mission "+Config.nbMISSION+"  : "+Config.currentMISSION.line1;
				string text="Objective : "+Config.currentMISSION.line2 ;
				int fs= Mathf.RoundToInt(18*Config.WidthRatio);
				GUI.skin.GetStyle("LoadingLB").fontSize=fs;
				Vector2 size = GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent(text));
				float xleft=(Screen.width-size.x-93.75f*Config.WidthRatio)/2;
				Utils.drawOutline ("LoadingLB", text, 
				             new Rect (xleft, Screen.height - 8*Config.HeightRealRatio - size.y, size.x,
				           size.y), Color.white, Color.black, 1);
				// Small ad layouts get a red mission title at the top; otherwise the full loading
				// box fills the right side above the Go button.
				if (isAdMini){
					fs= Mathf.RoundToInt(28*Config.WidthRatio);
					GUI.skin.GetStyle("GameLabel").fontSize=fs;
					GUI.skin.GetStyle("GameLabel").normal.textColor=new Color(0.90196078431f,0.18039215686f,0.18039215686f);
					GUI.Label(new Rect(0,10*Config.HeightRealRatio,Screen.width,fs), nomMission , "GameLabel");
				} else{
					drawLoadingBox(Screen.height-btnWdGo-yshift);
				}
			}
			GUI.skin.GetStyle("GoBT").fontSize=Mathf.RoundToInt(25*Config.WidthRatio);
			// State 2 shows LOADING at the bottom right with ads or centred without them, plus a
			// back button that cancels the launch.
			if (stepDraw==2){// ecran de loading
				GUI.skin.GetStyle("LoadingLB").fontSize=Mathf.RoundToInt(19*Config.WidthRatio);
				Vector2 size=GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent("LOADING..."));
				if (!(Config.NOADS)){
					Utils.drawOutline ("LoadingLB", "LOADING...", 
				                   new Rect (Screen.width-size.x-padXBtnGo, Screen.height - size.y - padYBtnGo, size.x,size.y), 
				                   Color.red, new Color (1.0f, 1.0f, 1.0f), 2);
				} else{
					Utils.drawOutline ("LoadingLB", "LOADING...", 
					                   new Rect (Screen.width /2f - size.x / 2f, Screen.height / 2f - size.y / 2f, size.x,
					          size.y), Color.red, new Color (1.0f, 1.0f, 1.0f), 2);		
				}
				float backBtnWid=81.25f*Config.WidthRatio;
				float backBtnHt=58.75f*Config.HeightRealRatio;
				Rect BackBT=new Rect (Screen.width-padX_10*3-backBtnWid, Screen.height-0*Config.HeightRealRatio-backBtnHt, backBtnWid, backBtnHt);
				if (GUI.Button(BackBT, "", "RetourBT")) {
					loadingLevel.allowSceneActivation = true;
					loadingLevel=null;
					hideAdmob();
					Application.LoadLevel("Menu");
				}
			} else if (stepDraw==3){ //loading finish
				// With NOADS the release happens on the first frame of state 3 without a click;
				// state 999 and the null handle keep this from running twice.
				if (Config.NOADS || GUI.Button(new Rect (Screen.width-btnWdGo-xshift, Screen.height-btnHtGo-yshift, btnWdGo, btnHtGo), "", "GoBT")) {
					stepDraw=999;
					hideAdmob();
					// Makes the next Menu scene open on the select screen via Reset.
					Config.comeFromOpengl=true;
					loadingLevel.allowSceneActivation = true;
					loadingLevel=null;
				}
			}
		}
	}
	void drawLoadingBox(float topButtonGo){
		// The box occupies the right strip of the screen, ending 30 scaled pixels above
		// topButtonGo, with a thin vertical bar drawn at its left edge.
		float widthBox=300*Config.WidthRatio; // 450
		float heightBox=260*Config.HeightRealRatio;
		float left2=Screen.width-widthBox;
		float top2=topButtonGo-heightBox-30*Config.HeightRealRatio;
		
		float barHeight=Screen.height*0.7f;
		Rect barPos=new Rect(left2,Screen.height/2f -barHeight/2f,5*Config.WidthRatio,barHeight);
		GUI.DrawTexture(barPos, barreTxt);
		
		GUI.skin.GetStyle("MissionLabel2").fontSize=Mathf.RoundToInt(18*Config.WidthRatio);
		Vector2 sizetmp=GUI.skin.GetStyle("MissionLabel2").CalcSize(new GUIContent(Config.currentMISSION.line1));
		GUI.Label(new Rect(left2+widthBox/2-sizetmp.x/2, top2+0*Config.HeightRealRatio, sizetmp.x,sizetmp.y ), Config.currentMISSION.line1, "MissionLabel2");
		
		float selectX=102.5f*Config.WidthRatio;
		float selectY=93.75f*Config.HeightRealRatio;
		Rect BgPos=new Rect(left2+widthBox/2-selectX/2,top2+sizetmp.y+10*Config.HeightRealRatio,selectX,selectY);
		Rect MissionPos=new Rect(BgPos.x+2.5f*Config.WidthRatio,BgPos.y+26.25f*Config.HeightRealRatio, 97.5f*Config.WidthRatio,63.75f*Config.HeightRealRatio);
		float starW0=18.75f*Config.WidthRatio;
		float starH0=17.5f*Config.HeightRealRatio;
		float starShift0=0;
		// Keeps stars square when the scaled width is less than the height: width 15 and height 21
		// give height 15 and a downward shift of 3.
		if (starW0<starH0){
			starShift0=Mathf.Floor((starH0-starW0)/2);
			starH0=starW0;
		}
		Rect starPos0=new Rect(BgPos.x+33.125f*Config.WidthRatio,BgPos.y+4.375f*Config.HeightRealRatio+starShift0,starW0,starH0);
		Rect starPos1=new Rect(BgPos.x+53.75f*Config.WidthRatio,BgPos.y+4.375f*Config.HeightRealRatio+starShift0,starW0,starH0);
		Rect starPos2=new Rect(BgPos.x+74.375f*Config.WidthRatio,BgPos.y+4.375f*Config.HeightRealRatio+starShift0,starW0,starH0);
		int fs = Mathf.RoundToInt(13*Config.WidthRatio);
		GUI.skin.GetStyle("SelectLabel").fontSize=fs;
		Rect numPos=new Rect(BgPos.x+1.25f*Config.WidthRatio,BgPos.y+1.25f*Config.HeightRealRatio, 25*Config.WidthRatio,25*Config.HeightRealRatio);
		GUI.DrawTexture(MissionPos, (Texture2D)Resources.Load("mission/m"+Config.currentMISSION.Id.ToString()));
		GUI.DrawTexture(BgPos, selectTxt);
		
		// Stars are read from PlayerPrefs for the current mission, then lit one per earned star
		// from left to right.
		int this_star = PlayerPrefs.GetInt("mission_"+Config.currentMISSION.Id.ToString(), 0);
		if (this_star > 0) {
			GUI.DrawTexture(starPos0, starOn);
		} else {
			GUI.DrawTexture(starPos0, starOff);
		}
		if (this_star> 1) {
			GUI.DrawTexture(starPos1, starOn);
		} else {
			GUI.DrawTexture(starPos1, starOff);
		}
		if (this_star > 2) {
			GUI.DrawTexture(starPos2, starOn);
		} else {
			GUI.DrawTexture(starPos2, starOff);
		}
		GUI.Label(numPos, Config.nbMISSION.ToString(), "SelectLabel");
		// Affiche Goal
		GUI.skin.GetStyle("GameLabelWin").fontSize=fs;
		GUI.skin.GetStyle("GameLabelWin").alignment=TextAnchor.LowerLeft;
		Vector2 size=GUI.skin.GetStyle("GameLabelWin").CalcSize(new GUIContent(": Achieve the Mission       ... "));
		float margin=3*Config.WidthRatio;
		// The goal rows are centred on a width made of the longest expected label, two margins and
		// room for stars.
		float spaceX=size.x+margin*2+60*Config.WidthRatio;
		Rect starPos=new Rect(left2+widthBox/2-spaceX/2, BgPos.y+BgPos.height+10*Config.HeightRealRatio, 20*Config.WidthRatio,20*Config.HeightRatio);
		GUI.DrawTexture(starPos, starOn); // Star 1
		// Stars within a row are 3 unscaled pixels apart; the label starts 5 scaled pixels after
		// the last star.
		starPos.x=starPos.x+starPos.width+3;
		GUI.DrawTexture(starPos, starOn); //Star 2
		starPos.x=starPos.x+starPos.width+3;
		GUI.DrawTexture(starPos, starOn); //Star 3
		starPos.x=starPos.x+starPos.width+5*Config.WidthRatio;

		// Some Type and option combinations get fixed goal text; all others build it from starmsg,
		// starsigne, the star target and starunite.
		if (Config.currentMISSION.Type==7 || Config.currentMISSION.Type==103){ //Landing backward
			GUI.Label(starPos, ": Landing Backwards", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==4 && Config.currentMISSION.opt3==1){
			GUI.Label(starPos, ": Don't use MachineGun", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==3 && Config.currentMISSION.opt1!=0){
			GUI.Label(starPos, ": Use all 3Stars Rings", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==107){
			GUI.Label(starPos, ": Grab the car in the Air", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==3 && Config.currentMISSION.opt2!=0){
			GUI.Label(starPos, ": Don't touch Rings", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==101){
			GUI.Label(starPos, ": Use Rocket to frighten", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==108){
			if (Config.currentMISSION.opt3==0){
				GUI.Label(starPos, ": Don't use Rockets", "GameLabelWin"); 
			} else {
				GUI.Label(starPos, ": Killed in swimming pool", "GameLabelWin"); 
			}
		} else if (Config.currentMISSION.Type==112 && Config.currentMISSION.opt3==0){
				GUI.Label(starPos, ": Don't use Rockets", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==102){
			GUI.Label(starPos, ": No Collision+3 RightSide", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==104){
			GUI.Label(starPos, ": No Collision+3 Stars Way", "GameLabelWin"); 
		} else {
			GUI.Label(starPos, ": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne+" "+Config.currentMISSION.star3+" "+Config.currentMISSION.starunite, "GameLabelWin"); 
		}
		starPos.y=starPos.y+24f*Config.HeightRealRatio;
		// The 2-star row starts one star width plus margin further right, so the star groups of
		// the three rows end aligned.
		starPos.x=left2+widthBox/2-spaceX/2;
		starPos.x=starPos.x+starPos.width+margin;
		GUI.DrawTexture(starPos, starOn); // Star 1
		starPos.x=starPos.x+starPos.width+3;
		GUI.DrawTexture(starPos, starOn); //Star 2
		starPos.x=starPos.x+starPos.width+5*Config.WidthRatio;
		if (Config.currentMISSION.Type==102){
			GUI.Label(starPos, ": No Collision+1 RightSide", "GameLabelWin"); 
		} else if (Config.currentMISSION.Type==104){
			GUI.Label(starPos, ": No Collision+2 Stars Way", "GameLabelWin"); 
		} else {
			GUI.Label(starPos, ": "+Config.currentMISSION.starmsg+" "+Config.currentMISSION.starsigne+" "+Config.currentMISSION.star2+" "+Config.currentMISSION.starunite, "GameLabelWin"); 
		}
		starPos.y=starPos.y+24f*Config.HeightRealRatio;
		starPos.x=left2+widthBox/2-spaceX/2;
		starPos.x=starPos.x+starPos.width+margin;
		starPos.x=starPos.x+starPos.width+margin;
		GUI.DrawTexture(starPos, starOn); // Star 1
		starPos.x=starPos.x+starPos.width+5*Config.WidthRatio;
		// The 1-star row is the basic goal, with its own text for Type 100.
		if (Config.currentMISSION.Type==100){
			GUI.Label(starPos, ": Bird number   1", "GameLabelWin"); 
		} else {
			GUI.Label(starPos, ": Achieve the Mission", "GameLabelWin"); 
		}
		fs = Mathf.RoundToInt(13*Config.WidthRatio);
		GUI.skin.GetStyle("GameLabelLoading").padding.top=Mathf.RoundToInt(4*Config.HeightRatio);
		GUI.skin.GetStyle("GameLabelLoading").fontSize=fs;
		// Three intro lines are drawn under the goals, 18 scaled pixels apart.
		Rect textPos=new Rect(left2, starPos.y+32f*Config.HeightRealRatio,widthBox,16*Config.HeightRatio);
		GUI.Label(textPos, Config.currentMISSION.introCam1, "GameLabelLoading");
		textPos.y=textPos.y+18*Config.HeightRealRatio;
		GUI.Label(textPos, Config.currentMISSION.introCam2, "GameLabelLoading");
		textPos.y=textPos.y+18*Config.HeightRealRatio;
		GUI.Label(textPos, Config.currentMISSION.introCam3, "GameLabelLoading");
	}
	void ShowSelectScreen(int page){
		// Each page is a 3 by 6 grid, so page 1 starts at mission index 18.
		int selectLine = 3;
		int selectColumn = 6;
		int selectDecal = 0;
		float xPage = selectCurrentX1;
		if (page == 1) {
			selectDecal = selectLine * selectColumn;
			xPage = selectCurrentX2;
		}
		Rect PageDefault = new Rect (selectPageInitX - xPage - 5*Config.WidthRealRatio, selectPageInitY, selectPageWidth, selectPageHeight);
		float selectBoxWid = 110*Config.WidthRealRatio;
		float selectBoxHt = 110*Config.HeightRealRatio;
		// Leftover width is split into seven equal gaps around six boxes: width 708.75 and box 110
		// leave 48.75, about 7 pixels per gap.
		float selectPaddingX=Mathf.RoundToInt((PageDefault.width-selectColumn*selectBoxWid)/(selectColumn+1));
		float selectPaddingY=Mathf.RoundToInt((PageDefault.height-selectLine*selectBoxHt)/(selectLine+1));
		int an=0;
		for (int line = 0; line < selectLine; line++) {
			for (int column=0; column<selectColumn; column++){
				an=column+selectColumn*line+selectDecal;
				// Stops the row at the end of the mission list; later rows stop at once since
				// their indexes are larger.
				if (an>=Config.AllMissions.Count){
					break;
				}
				Rect posMission=new Rect (Mathf.RoundToInt(PageDefault.x+selectPaddingX+column*(selectPaddingX+selectBoxWid)), PageDefault.y+selectPaddingY+line*(selectPaddingY+selectBoxHt), selectBoxWid, selectBoxHt);
				Rect BgPos=new Rect(posMission.x+3.125f*Config.WidthRealRatio,posMission.y+31.25f*Config.HeightRealRatio, 105*Config.WidthRealRatio,74.375f*Config.HeightRealRatio);
				float starW0=23.125f*Config.WidthRealRatio;
				float starH0=23.125f*Config.HeightRealRatio;
				float starShift0=0;
				if (starW0<starH0){
					starShift0=Mathf.Floor((starH0-starW0)/2);
					starH0=starW0;
				}
				Rect starPos0=new Rect(posMission.x+33.125f*Config.WidthRealRatio,posMission.y+4.375f*Config.HeightRealRatio+starShift0,starW0,starH0);
				Rect starPos1=new Rect(posMission.x+57.5f*Config.WidthRealRatio,posMission.y+4.375f*Config.HeightRealRatio+starShift0,starW0,starH0);
				Rect starPos2=new Rect(posMission.x+81.875f*Config.WidthRealRatio,posMission.y+4.375f*Config.HeightRealRatio+starShift0,starW0,starH0);
				int fs = Mathf.RoundToInt(15*Config.WidthRealRatio);
				GUI.skin.GetStyle("SelectLabel").fontSize=fs;
				Rect numPos=new Rect(posMission.x+2.5f*Config.WidthRealRatio,posMission.y+5*Config.HeightRealRatio, 27.5f*Config.WidthRealRatio,25.625f*Config.HeightRealRatio);
				bool unlocked=true;
				// The first six missions are always open; mission an opens if any of the five
				// before it has a star, so index 10 checks tabStar[5] to tabStar[9]; DEBUG opens
				// all.
				if (an>=6 && !Config.DEBUG){ //unlocked test
					unlocked=false;
					for (int i=1;i<=5;i++){
						if (tabStar[an-i]>=1){
							unlocked = true;
						}
					}
				}
				// affiche mission (ou le graph)
				if (an == 34){ // mission 4 gags
					// Indexes 34 and 35 show the bonus image and stay locked until their Config
					// secret flags are set, whatever the star test said.
					if (!Config.showSecretMission1 && !Config.DEBUG){
						GUI.DrawTexture(BgPos, (Texture2D)Resources.Load("mission/bonus"));
						unlocked=false;
					} else {
						GUI.DrawTexture(BgPos, (Texture2D)Resources.Load("mission/m"+Config.AllMissions[an].Id.ToString()));
					}
				} else if (an == 35){
					if (!Config.showSecretMission2 && !Config.DEBUG){
						GUI.DrawTexture(BgPos, (Texture2D)Resources.Load("mission/bonus"));
						unlocked=false;
					} else {
						GUI.DrawTexture(BgPos, (Texture2D)Resources.Load("mission/m"+Config.AllMissions[an].Id.ToString()));
					}
				} else if (unlocked){
					GUI.DrawTexture(BgPos, (Texture2D)Resources.Load("mission/m"+Config.AllMissions[an].Id.ToString()));
				} else {
					GUI.DrawTexture(BgPos, (Texture2D)Resources.Load("mission/lock"));
				}
				// permet de faire click sur la mission
				if (GUI.Button(posMission, "", "SelectBox")) {
					audioClic.Play ();
					// An open mission opens dialog 2 with its index and shows the side advert;
					// locked secret missions open dialogs 4 or 5; any other locked mission opens
					// dialog 1.
					if (unlocked){
						mySimpleDiag.currentMission=an;
						mySimpleDiag.showDialog(2);
						IASi6Select.SetActive(true);
					} else if (an == 34 && !Config.showSecretMission1) { // mission 4 gags
						mySimpleDiag.showDialog(4);
					} else if (an == 35 && !Config.showSecretMission2) { 
						mySimpleDiag.showDialog(5);
					}else{
						mySimpleDiag.showDialog(1);
					}
				}
				// affiche le nombre d'étoile gagné
				int this_star = tabStar[an];
				if (this_star > 0) {
					GUI.DrawTexture(starPos0, starOn);
				} else {
					GUI.DrawTexture(starPos0, starOff);
				}
				if (this_star > 1) {
					GUI.DrawTexture(starPos1, starOn);
				} else {
					GUI.DrawTexture(starPos1, starOff);
				}
				if (this_star > 2) {
					GUI.DrawTexture(starPos2, starOn);
				} else {
					GUI.DrawTexture(starPos2, starOff);
				}
				//affiche le numéro de la mission
				GUI.Label(numPos, (an+1).ToString(), "SelectLabel");
			} //En fin de ligne
		} // En fin des lignes
	}
	void UpdateSelectScreen(){
		if (selectCurrentStep==100){
			// Moves 2650 pixels per second; with width 708.75 and offset 20 the 728.75-pixel slide
			// takes about 0.28 s.
			selectCurrentXSmooth=selectCurrentXSmooth+Time.deltaTime*2650f;
			selectCurrentX1=Mathf.RoundToInt(selectCurrentXSmooth);
			// Page 0 leaves to the left while page 1 enters from the right, always one page width
			// plus offset apart.
			selectCurrentX2 = -selectPageWidth - selectPageOffset + Mathf.RoundToInt(selectCurrentXSmooth);
			// On passing the full distance the values are clamped and the step settles on the
			// destination page.
			if (selectCurrentXSmooth>(selectPageWidth+selectPageOffset)){
				selectCurrentXSmooth=(selectPageWidth+selectPageOffset);
				selectCurrentX2 = 0;
				selectCurrentStep=1;
			}
		} else if (selectCurrentStep==101){
			selectCurrentXSmooth=selectCurrentXSmooth+Time.deltaTime*2650f;
			// The reverse of step 100: page 1 leaves to the right and page 0 returns from the
			// left.
			selectCurrentX2=-Mathf.RoundToInt(selectCurrentXSmooth);
			selectCurrentX1 = selectPageWidth + selectPageOffset - Mathf.RoundToInt(selectCurrentXSmooth);
			if (selectCurrentXSmooth > (selectPageWidth + selectPageOffset)){
				selectCurrentXSmooth=(selectPageWidth+selectPageOffset);
				selectCurrentX1 = 0;
				selectCurrentStep=0;
			}
		}
	}
	void SelectScreenSwipeL(){
		AudioSelectTrans.Play();
		// The destination page is saved before animating so the select screen reopens on it.
		Config.SelectPage=1;
		PlayerPrefs.SetInt("selectpage",Config.SelectPage);
		selectCurrentStep = 100;
		// Page 1 starts one page width plus offset to the right of the visible position.
		selectCurrentX2 = -selectPageWidth - selectPageOffset;
		selectCurrentX1 = 0;
		selectCurrentXSmooth=0;
	}
	void SelectScreenSwipeR(){
		AudioSelectTrans.Play();
		Config.SelectPage=0;
		PlayerPrefs.SetInt("selectpage",Config.SelectPage);
		selectCurrentStep = 101;
		// Page 0 starts one page width plus offset to the left before sliding back.
		selectCurrentX1 = selectPageWidth + selectPageOffset;
		selectCurrentX2 = 0;
		selectCurrentXSmooth=0;
	}
	float ShowIASPerso(float boxY){ // Ad for IAS Perso
		float IAS_LNK_w=210*Config.WidthRatio;
		// Three square buttons with 30-pixel scaled gaps are centred: the first starts 1.5 widths
		// plus a gap left of centre, the middle is centred, the third follows after one width plus
		// a gap.
		float left0=Screen.width/2f-IAS_LNK_w*1.5f-30*Config.WidthRatio;
		float top0=boxY+10*Config.HeightRealRatio;
		//affiche le fond
		GUI.DrawTexture(new Rect(0,top0-10*Config.HeightRealRatio,Screen.width,IAS_LNK_w+20*Config.HeightRealRatio), fondTxt3);
		if (GUI.Button(new Rect (left0,top0, IAS_LNK_w, IAS_LNK_w), "", "PubBT1")) {
			GoogleAnalytics.Instance.LogEvent ("IASperso", "pub1", string.Empty, 0);
			Application.OpenURL(Config.ias_url1);
			if (Config.DEBUG){
				Debug.Log(Config.ias_url1);
			}
		}
		left0=Screen.width/2f-IAS_LNK_w/2f;
		if (GUI.Button(new Rect (left0,top0, IAS_LNK_w, IAS_LNK_w), "", "PubBT2")) {
			GoogleAnalytics.Instance.LogEvent ("IASperso", "pub2", string.Empty, 0);
			Application.OpenURL(Config.ias_url2);
			if (Config.DEBUG){
				Debug.Log(Config.ias_url2);
			}
		}
		left0=left0+IAS_LNK_w+30*Config.WidthRatio;
		if (GUI.Button(new Rect (left0,top0, IAS_LNK_w, IAS_LNK_w), "", "PubBT3")) {
			GoogleAnalytics.Instance.LogEvent ("IASperso", "pub3", string.Empty, 0);
			Application.OpenURL(Config.ias_url3);
			if (Config.DEBUG){
				Debug.Log(Config.ias_url3);
			}
		}
		// Returns the height of the band drawn behind the buttons.
		return IAS_LNK_w+20*Config.HeightRealRatio;
	}

}
