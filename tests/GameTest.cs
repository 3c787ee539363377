using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One world at a time: the engine and Config are static.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Starts the program as the example does, on fresh settings, and clicks on what was drawn.
public abstract class GameTest {
	public const int StatPort=18765;
	protected List<string> log=new List<string>();

	protected GameTest() {
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:"+StatPort);
		Engine.Output=log.Add;
		PlayerPrefs.file=null;
		PlayerPrefs.DeleteAll();
		AudioListener.pause=false;
	}

	// Saved settings first, then Config reads them at start as in a new run.
	protected void Start(params (string key, int value)[] prefs) {
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		foreach (FieldInfo f in typeof(Config).GetFields()) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		unsafe { ((delegate*<void>)typeof(Config).TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		Host.Start();
		Engine.Run(0.1f);
	}

	protected static IEnumerable<Drawn> All(string style) { return Engine.Drawn.Where(d => d.style==style); }
	protected static bool Shown(string style, string text=null) { return All(style).Any(d => text==null || d.text.Contains(text)); }
	protected static T Part<T>(string name) { return (T)(object)GameObject.Find(name).GetComponent(typeof(T)); }
	protected static Menu Menu { get { return Part<Menu>("Main Camera"); } }

	protected static void Click(string style, int n=0, string text=null) {
		Rect r=All(style).Where(d => text==null || d.text==text).ElementAt(n).rect;
		Engine.Click(r.x+r.width/2, r.y+r.height/2);
		Engine.Frame();
	}
	protected static void Key(string name) { Host.Command("key "+name); }
	protected static void Wait(float seconds) { Engine.Run(seconds); }

	// From the title or select: Play, the tile, Play in its dialog, the loading, Go: the mission scene.
	protected static void Launch(int index) {
		if (Shown("PlayBT")) Click("PlayBT");
		if (index>=18 && Shown("SelectPageBT1")) {
			Click("SelectPageBT1");
			Wait(0.5f);
		}
		Click("SelectBox", index%18);
		Click("LongBT", 0, "PLAY");
		Wait(4.5f);
		Click("GoBT");
		Wait(0.1f);
	}
	protected static void BackToMenu() {
		Host.Command("pause");
		Wait(0.3f);
		Click("MenuBT");
		Wait(0.1f);
	}
}
