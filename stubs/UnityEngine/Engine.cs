// Stand-in for the Unity engine, not Unity itself: the frame loop that the host drives, scenes,
// time, input, saved settings, resources and web requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {
	// What the host sees and drives: it names how a scene is built, runs frames, clicks and presses.
	public static class Engine {
		public static Action<string> Build;
		public static Action<string> Output=Console.WriteLine;
		public static float Step=0.02f;
		public static List<GameObject> Objects=new List<GameObject>();
		public static List<Drawn> Drawn=new List<Drawn>();
		public static bool Quitted;
		internal static List<GameObject> kept=new List<GameObject>();
		internal static List<(MonoBehaviour target, string method, float at)> invokes=new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines=new List<(MonoBehaviour, IEnumerator)>();
		internal static List<string> scenes=new List<string>();
		internal static int current=-1, pending=-1;
		internal static AsyncOperation async;
		internal static float time;
		internal static Vector2? click;
		internal static HashSet<string> pressed=new HashSet<string>();
		private static bool building;

		// A fresh world that opens on the named scene.
		public static void Start(string scene) {
			Objects.Clear(); kept.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); Drawn.Clear(); pressed.Clear();
			time=0; click=null; async=null; Quitted=false;
			Time.timeScale=1;
			Load(Index(scene));
		}
		public static void Click(float x, float y) { click=new Vector2(x, y); }
		public static void Press(string name) { pressed.Add(name); }
		public static string Scene { get { return scenes[current]; } }

		// Runs frames for that many seconds of unscaled time.
		public static void Run(float seconds) {
			for (int i=Mathf.RoundToInt(seconds/Step); i>0 && !Quitted; i--) Frame();
		}

		public static void Frame() {
			time+=Time.deltaTime;
			foreach (Behaviour b in Behaviours())
				if (Alive(b) && !b.started) { b.started=true; Call(b, "Start"); }
			foreach (Behaviour b in Behaviours())
				if (Alive(b)) Call(b, "Update");
			foreach (var i in invokes.ToArray())
				if (i.at<=time && invokes.Remove(i) && Objects.Contains(i.target.gameObject)) Call(i.target, i.method);
			foreach (var c in coroutines.ToArray()) {
				if (!Objects.Contains(c.owner.gameObject)) {
					coroutines.Remove(c);
					continue;
				}
				// Frames run on game time, not the clock, so a request is waited for here.
				if (c.routine.Current is WWW www) www.Wait();
				if (!c.routine.MoveNext()) coroutines.Remove(c);
			}
			// A click is an event pass of its own, then the frame is drawn as it has become.
			if (click!=null) GuiPass();
			click=null;
			GuiPass();
			pressed.Clear();
			if (async!=null) {
				async.progress=async.allowSceneActivation ? 1 : Math.Min(0.9f, async.progress+0.3f);
				if (async.progress==1) pending=async.level;
			}
			if (pending>=0) Load(pending);
		}

		// Front first: the lowest GUI.depth of the previous pass takes a click before those behind.
		static void GuiPass() {
			Drawn.Clear();
			foreach (Behaviour b in Behaviours().OrderBy(b => b.depth))
				if (Alive(b)) {
					GUI.depth=0;
					GUI.skin=null;
					Call(b, "OnGUI");
					b.depth=GUI.depth;
				}
		}

		// OnApplicationPause, OnApplicationFocus: sent to the behaviours of the active objects.
		public static void Send(string message, params object[] args) {
			foreach (Behaviour b in Behaviours())
				if (b.gameObject.active) Call(b, message, args);
		}

		internal static int Index(string scene) {
			int i=scenes.FindIndex(s => s.Equals(scene, StringComparison.OrdinalIgnoreCase));
			if (i>=0) return i;
			scenes.Add(scene);
			return scenes.Count-1;
		}

		// The old scene's objects go, but those kept; the new ones wake once the whole scene is built.
		static void Load(int scene) {
			pending=-1;
			async=null;
			Objects.RemoveAll(o => !kept.Contains(o));
			int first=Objects.Count;
			current=scene;
			building=true;
			Build(scenes[scene]);
			building=false;
			foreach (GameObject o in Objects.GetRange(first, Objects.Count-first))
				foreach (Component c in o.components.ToArray()) Wake(c);
		}

		internal static void Wake(Component c) {
			if (building || !c.gameObject.active || !Objects.Contains(c.gameObject)) return;
			if (!c.awoken) {
				c.awoken=true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
		}

		static List<Behaviour> Behaviours() {
			return Objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
		}
		static bool Alive(Behaviour b) { return b.enabled && b.gameObject.active && Objects.Contains(b.gameObject); }

		// A message is called by its declared signature: with the arguments only if it takes them.
		internal static void Call(Component c, string message, params object[] args) {
			MethodInfo m=c.GetType().GetMethod(message, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if (m!=null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length==0 ? null : args, null);
		}

		internal static Type TypeOf(string name) {
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine."+name)).First(t => t!=null);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform=RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get { return Engine.current; } }
		// Loads happen at the end of the frame.
		public static void LoadLevel(string name) { LoadLevel(Engine.Index(name)); }
		public static void LoadLevel(int index) {
			Engine.pending=index;
			Engine.async=null;
		}
		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.async=new AsyncOperation { level=Engine.Index(name) };
		}
		public static void OpenURL(string url) { Engine.Output("OpenURL "+url); }
		public static void Quit() {
			Engine.Output("Quit");
			Engine.Quitted=true;
		}
	}

	// Its progress rises over frames and holds at 0.9 while activation is not allowed.
	public class AsyncOperation {
		internal int level;
		public float progress;
		public bool allowSceneActivation=true;
	}

	public static class Time {
		public static float timeScale=1;
		public static float deltaTime { get { return Engine.Step*timeScale; } }
	}

	public static class Screen {
		public static int width=800;
		public static int height=480;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// A key or button is down in the frame after the host presses it.
	public static class Input {
		public static Vector3 acceleration;
		public static bool GetKeyDown(KeyCode key) { return Engine.pressed.Contains(key.ToString()); }
		public static bool GetButtonDown(string buttonName) { return Engine.pressed.Contains(buttonName); }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Output(message.ToString()); }
	}

	// Kept in memory, and in a file when the host names one (read at first use, written by Save).
	public static class PlayerPrefs {
		public static string file;
		private static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values==null) {
					values=new Dictionary<string, int>();
					if (file!=null && File.Exists(file))
						foreach (string line in File.ReadAllLines(file)) {
							string[] kv=line.Split('=');
							values[kv[0]]=int.Parse(kv[1]);
						}
				}
				return values;
			}
		}
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key]=value; }
		public static void Save() {
			if (file!=null) File.WriteAllLines(file, Values.Select(kv => kv.Key+"="+kv.Value));
		}
		public static void DeleteAll() { values=new Dictionary<string, int>(); }
	}

	// From Resources/ beside the program: a skin (.skin, its style names), a prefab (.prefab, its
	// component types) or a placeholder image (any other file, a Texture2D named after its path).
	public static class Resources {
		private static Dictionary<string, Object> loaded=new Dictionary<string, Object>();

		public static Object Load(string path) {
			if (loaded.TryGetValue(path, out Object found)) return found;
			string dir=Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file=Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path)+".*").FirstOrDefault() : null;
			if (file==null) return null;
			Object asset;
			if (file.EndsWith(".skin")) {
				asset=new GUISkin(File.ReadAllLines(file));
			} else if (file.EndsWith(".prefab")) {
				GameObject prefab=new GameObject(path, false);
				foreach (string type in File.ReadAllLines(file)) prefab.AddComponent(Engine.TypeOf(type));
				asset=prefab;
			} else {
				asset=new Texture2D(1, 1);
			}
			asset.name=path;
			return loaded[path]=asset;
		}
	}

	// A real HTTP GET; HttpClient honours http_proxy.
	public class WWW {
		private static readonly HttpClient client=new HttpClient { Timeout=TimeSpan.FromSeconds(10) };
		private readonly Task<string> request;

		public WWW(string url) { request=client.GetStringAsync(url); }
		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string error {
			get { return !isDone || request.IsCompletedSuccessfully ? null : request.Exception?.GetBaseException().Message ?? "timed out"; }
		}
		internal void Wait() { ((IAsyncResult)request).AsyncWaitHandle.WaitOne(); }
	}
}
