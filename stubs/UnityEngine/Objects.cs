// Stand-in for the Unity engine, not Unity itself: the objects, components and behaviours that the
// game's scripts use, with only the members they call, each plain.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// This is true for any non-null reference; Unity also gives false for an object that has
		/// been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o!=null; }

		// A copy of a prefab's components and field values, as a new active object of the scene.
		public static Object Instantiate(Object original) {
			// Only a GameObject is accepted here, and the copy keeps the prefab's name, no
			// children and a new Transform at the origin. Unity also clones a component passed on
			// its own, adds "(Clone)" to the name, and keeps the original's position and children.
			GameObject prefab=(GameObject)original;
			GameObject copy=new GameObject(prefab.name);
			foreach (Component c in prefab.components)
				if (!(c is Transform)) copy.Attach(c.Copy());
			return copy;
		}
		public static void DontDestroyOnLoad(Object target) {
			Engine.kept.Add((GameObject)target);
		}
	}

	public class GameObject : Object {
		internal List<Component> components=new List<Component>();
		internal bool active=true;
		public Transform transform;

		public GameObject(string name) : this(name, true) {}
		internal GameObject(string name, bool inScene) {
			this.name=name;
			transform=(Transform)Attach(new Transform());
			if (inScene) Engine.Objects.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type, true)); }
		internal Component Attach(Component c) {
			c.gameObject=this;
			components.Add(c);
			Engine.Wake(c);
			return c;
		}
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public void SetActive(bool value) {
			if (active==value) return;
			active=value;
			if (value)
				foreach (Component c in components.ToArray()) Engine.Wake(c);
		}
		// Over the active objects of the scene only.
		public static GameObject Find(string name) { return Engine.Objects.Find(o => o.active && o.name==name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		internal int depth;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		internal Component Copy() {
			Component c=(Component)MemberwiseClone();
			c.awoken=c.started=false;
			return c;
		}
	}

	public class Behaviour : Component {
		private bool on=true;
		public bool enabled {
			get { return on; }
			set {
				bool was=on;
				on=value;
				// Only OnEnable is called here; Unity also calls OnDisable when a behaviour is
				// disabled.
				if (value && !was && awoken && gameObject.active) Engine.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		// Called by name once that much scaled time has passed.
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time+time)); }
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public void Rotate(float x, float y, float z) {
			eulerAngles=new Vector3((eulerAngles.x+x)%360, (eulerAngles.y+y)%360, (eulerAngles.z+z)%360);
		}
	}

	public class Renderer : Component {
		public bool enabled=true;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	// State only: no sound is played.
	public class AudioSource : Behaviour {
		public float volume=1;
		public float time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying=true; }
		public void Stop() { isPlaying=false; }
		public void PlayOneShot(AudioClip clip) {}
	}

	public class AudioListener {
		public static bool pause;
	}

	public class AudioClip : Object {}

	public class Texture : Object {}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {}
	}
}
