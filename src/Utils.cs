using UnityEngine;

/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public class Utils {
	// Affiche ou cache le rendu de l'objet
	public static void rendererEnable(GameObject go, bool b) {
		((Renderer)go.GetComponent(typeof(Renderer))).enabled=b;
	}
	public static void Log(string msg) {
		Debug.Log(msg);
	}
	/// <summary>
	/// Draws the text in the outline colour shifted by width on each side, then in the text colour
	/// on top.
	/// </summary>
	public static void drawOutline(string style, string text, Rect pos, Color txtColor, Color outColor, int width) {
		GUIStyle myStyle=GUI.skin.GetStyle(style);
		myStyle.normal.textColor=outColor;
		GUI.Label(new Rect(pos.x-width, pos.y, pos.width, pos.height), text, style);
		GUI.Label(new Rect(pos.x+width, pos.y, pos.width, pos.height), text, style);
		GUI.Label(new Rect(pos.x, pos.y-width, pos.width, pos.height), text, style);
		GUI.Label(new Rect(pos.x, pos.y+width, pos.width, pos.height), text, style);
		myStyle.normal.textColor=txtColor;
		GUI.Label(pos, text, style);
	}
}
