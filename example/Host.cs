// The host's part of Unity, which is not here: it builds the scenes from named objects, as a scene
// file would, drives the engine stand-in's frame loop, takes typed commands and shows what was drawn.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public static void Main() {
		// Set before anything reads PlayerPrefs, because its values are loaded from the file on
		// first use, and Config's field initialisers read them as soon as Config is first touched.
		PlayerPrefs.file="playerprefs.txt";
		// Aucune requête ne sort de la machine : le serveur de stats de remplacement écoute ici
		if (Environment.GetEnvironmentVariable("http_proxy")==null) Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8765");
		// Loads the menu. Commands then run one line at a time until input ends, a line reads
		// quit, or the game calls Application.Quit, which sets Engine.Quitted.
		Start();
		string line;
		while (!Engine.Quitted && (line=Console.ReadLine())!=null && line.Trim()!="quit") Command(line);
		// Comme Unity en quittant
		PlayerPrefs.Save();
	}

	public static void Start() {
		// Engine.Load calls Build for every scene, including those the game loads itself, so Build
		// must be set before Engine.Start, which loads the first scene at once.
		Engine.Build=Build;
		Engine.Start("menu");
	}

	static Texture2D Blank(string name) { return new Texture2D(1, 1) { name=name }; }
	static AudioClip Clip(string name) { return new AudioClip { name=name }; }
	/// <summary>
	/// Components added here during a build do not wake at once. Engine.Wake returns early while
	/// building, and Load wakes them after Build returns, when every named object can be found.
	/// </summary>
	static GameObject Make(string name, params Type[] types) {
		GameObject o=new GameObject(name);
		foreach (Type t in types) o.AddComponent(t);
		return o;
	}

	// "menu", or any other name for a mission scene.
	static void Build(string scene) {
		// The name is compared without case, as Engine.Index does. Any other name builds the same
		// generic mission scene.
		if (scene.Equals("menu", StringComparison.OrdinalIgnoreCase)) {
			// The menu sits on Main Camera because RetourButton and SimpleDiag look it up there in
			// their Start.
			Menu menu=(Menu)Make("Main Camera", typeof(AudioSource), typeof(Menu)).GetComponent(typeof(Menu));
			menu.PancarteHeli=Blank("PancarteHeli");
			menu.selectTxt=Blank("selectTxt");
			menu.fondTxt3=Blank("fondTxt3");
			menu.selectBord1=Blank("selectBord1");
			menu.selectBord2=Blank("selectBord2");
			menu.barreTxt=Blank("barreTxt");
			menu.AudioSelectTrans=Make("SelectTrans", typeof(AudioSource)).audio;
			foreach (string name in new[] { "Background0", "Background1", "Menu1", "Select", "Option", "Loading", "Credit" })
				Make(name, typeof(GUITexture));
			Make("Retourbt", typeof(RetourButton));
			Make("SimpleDiag", typeof(SimpleDiag));
			Make("ClicButton", typeof(AudioSource));
			Make("m1out", typeof(Renderer));
			return;
		}
		// Comme le code de la mission à son départ : en jeu, sons en route
		Config.Step=0;
		foreach (string name in new[] { "Main Camera", "Apache", "Boat", "Rebel", "AI" })
			Make(name, typeof(AudioSource)).audio.Play();
		GameObject.Find("Main Camera").AddComponent(typeof(Write));
		GameObject.Find("Apache").AddComponent(typeof(InputGyro));
		Make("modele_pale1", typeof(RotateY));
		Make("modele_pale2", typeof(RotateZ));
		Make("ClicButton", typeof(AudioSource));
		GameObject buttons=Make("AllControls", typeof(GUITexture), typeof(GuiButton));
		((GUITexture)buttons.GetComponent(typeof(GUITexture))).pixelInset=new Rect(620, 40, 140, 140);
		GameObject pad=Make("PadControls", typeof(GUITexture), typeof(GuiPad));
		((GUITexture)pad.GetComponent(typeof(GUITexture))).pixelInset=new Rect(40, 40, 160, 160);
		((GuiPad)pad.GetComponent(typeof(GuiPad))).Normalize=true;
		GameObject gui=Make("MissionGui", typeof(AudioSource), typeof(PauseGui), typeof(WinLostGui));
		((PauseGui)gui.GetComponent(typeof(PauseGui))).boxBg=Blank("boxBg");
		WinLostGui result=(WinLostGui)gui.GetComponent(typeof(WinLostGui));
		result.boxCompleteBackground=Blank("boxCompleteBackground");
		result.starTextureOn=Blank("starOn");
		result.starTextureOff=Blank("starOff");
		result.audioStar=Clip("star");
		result.audioLandOff=Clip("landOff");
		result.audioSuccess=Clip("success");
		result.audioFailed=Clip("failed");
		// Comme le ferait le code de contrôle de la mission
		((GuiButton)buttons.GetComponent(typeof(GuiButton))).StartMe();
		((GuiPad)pad.GetComponent(typeof(GuiPad))).StartMe();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same on any locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The mission's own component, or null outside a mission.
	static Component Part(string name, Type type) {
		GameObject o=GameObject.Find(name);
		// The caller gets null and skips its command, as when pause is typed while the menu is
		// shown.
		if (o==null) Engine.Output("no "+name+" here");
		return o==null ? null : o.GetComponent(type);
	}

	public static void Command(string line) {
		string[] a=line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length==0) return;
		switch (a[0]) {
		case "wait":
			// With the default Engine.Step, wait 1 runs Mathf.RoundToInt(1/0.02)=50 frames.
			Engine.Run(F(a[1]));
			break;
		case "click":
			Engine.Click(F(a[1]), F(a[2]));
			// Click only stores the point. This frame gives it its own GUI event pass before the
			// draw pass, then clears it.
			Engine.Frame();
			break;
		case "key":
			// Pressed names are cleared at the end of the frame, so the key is down for this one
			// frame only.
			Engine.Press(a[1]);
			Engine.Frame();
			break;
		case "show":
			Engine.Output("scene "+Engine.Scene);
			// Drawn holds only the last GUI pass, which cleared it before drawing.
			foreach (Drawn d in Engine.Drawn) Engine.Output(d.ToString());
			foreach (GameObject o in Engine.Objects) {
				GUITexture t=(GUITexture)o.GetComponent(typeof(GUITexture));
				if (o.activeSelf && t!=null && t.enabled) Engine.Output("GUITexture "+o.name+" "+t.pixelInset);
			}
			Engine.Output("sound "+(AudioListener.pause ? "paused" : "on"));
			break;
		case "app":
			// app focus sends OnApplicationFocus(true). app pause sends OnApplicationPause(true),
			// and any other word sends OnApplicationPause(false).
			if (a[1]=="focus") Engine.Send("OnApplicationFocus", true);
			else Engine.Send("OnApplicationPause", a[1]=="pause");
			break;
		case "pause":
			PauseGui pause=(PauseGui)Part("MissionGui", typeof(PauseGui));
			if (pause!=null) pause.askForPause();
			break;
		case "result":
			WinLostGui result=(WinLostGui)Part("MissionGui", typeof(WinLostGui));
			if (result==null) break;
			// For "result win 2 msg stop" this sets Step 2 and winNbStar 2, then calls
			// ShowResultBox(true, 2, "msg", true). Without a fifth word stop, the last argument is
			// false.
			Config.Step=2;
			Config.winNbStar=int.Parse(a[2]);
			result.ShowResultBox(a[1]=="win", int.Parse(a[2]), a[3], a.Length>4 && a[4]=="stop");
			break;
		case "touch":
			GuiButton button=(GuiButton)Part("AllControls", typeof(GuiButton));
			GuiPad pad=(GuiPad)Part("PadControls", typeof(GuiPad));
			if (button==null || pad==null) break;
			// The phase is matched without case, so "began" gives TouchPhase.Began.
			Touch touch=new Touch { fingerId=int.Parse(a[1]), phase=Enum.Parse<TouchPhase>(a[2], true), position=new Vector2(F(a[3]), F(a[4])) };
			button.UpdateMe(touch);
			pad.UpdateMe(touch);
			Engine.Output("button "+button.status+" left "+button.left+" up "+button.up+", pad "+pad.status+" "+pad.position);
			break;
		default:
			Engine.Output("unknown command: "+line);
			break;
		}
	}
}
