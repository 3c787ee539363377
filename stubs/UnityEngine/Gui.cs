// Stand-in for the Unity engine, not Unity itself: immediate-mode GUI. Each call of a frame is
// recorded for the host to show; a click from the host goes to the first Button or Toggle that
// holds it.
using System.Collections.Generic;

namespace UnityEngine {
	public class Drawn {
		public string kind, style, text, texture;
		public Rect rect;
		public override string ToString() { return kind+" "+style+" \""+text+"\" "+rect+(texture!=null ? " "+texture : ""); }
	}

	public static class GUI {
		public static GUISkin skin;
		public static int depth;

		static void Record(string kind, Rect rect, string text, string style, Texture texture) {
			Engine.Drawn.Add(new Drawn { kind=kind, rect=rect, text=text, style=style, texture=texture==null ? null : texture.name ?? "texture" });
		}
		static bool Clicked(Rect rect) {
			if (Engine.click is Vector2 point && rect.Contains(point)) {
				Engine.click=null;
				return true;
			}
			return false;
		}
		public static bool Button(Rect position, string text, string style) {
			Record("Button", position, text, style, null);
			return Clicked(position);
		}
		// A clicked toggle returns the flipped value.
		public static bool Toggle(Rect position, bool value, string text, string style) {
			Record(value ? "Toggle[on]" : "Toggle[off]", position, text, style, null);
			return Clicked(position) ? !value : value;
		}
		public static void Label(Rect position, string text, string style) { Record("Label", position, text, style, null); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, "", "", image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	}

	public class GUISkin : Object {
		private Dictionary<string, GUIStyle> styles=new Dictionary<string, GUIStyle>();

		internal GUISkin(string[] names) {
			foreach (string n in names) styles[n]=new GUIStyle();
		}
		public GUIStyle GetStyle(string styleName) { return styles[styleName]; }
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal=new GUIStyleState();
		public GUIStyleState active=new GUIStyleState();
		public RectOffset padding=new RectOffset();
		public RectOffset overflow=new RectOffset();

		// A plain estimate from the text's length and the font size.
		public Vector2 CalcSize(GUIContent content) {
			int size=fontSize>0 ? fontSize : 14;
			return new Vector2(content.text.Length*size*0.6f, size*1.2f);
		}
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class RectOffset {
		public int left, right, top, bottom;
	}

	public class GUIContent {
		public string text;
		public GUIContent(string text) { this.text=text; }
	}

	public enum ScaleMode { StretchToFill }
	public enum TextAnchor { LowerLeft, MiddleLeft, MiddleCenter }
}
