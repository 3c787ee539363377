using UnityEngine;

/// <summary>
/// On-screen pad following one finger; status uses the same 1, 2, 5 codes as GuiButton.
/// </summary>
public class GuiPad : MonoBehaviour {
	// GUI Variables
	private GUITexture myGui;
	private Vector2 guiCenter;
	
	// wait for override
	public Vector2 position;
	public Rect touchZone;
	
	// pour la gestion du moveButton
	public int status;
	// on transforme les coord
	public bool Normalize=false;
	
	private bool isActive=false;
	
	public void StartMe() {
		// On met le pad en route
		isActive=true;
		// récupèrer info GUI
		myGui= (GUITexture)GetComponent (typeof (GUITexture));
		touchZone=myGui.pixelInset;
		// position du GUI sur l'écran
		touchZone.x+=transform.position.x*Screen.width;
		touchZone.y+=transform.position.y*Screen.height;
		// position du centre du gui
		guiCenter=new Vector2(touchZone.x+touchZone.width*0.5f, touchZone.y+touchZone.height*0.5f);
	}
	
	// on remet à zero le bouton
	public void ResetPad() {
		lastFingerId=-1;
		status=0;
		position=Vector2.zero;
	}
	private int lastFingerId=-1;
	public void UpdateMe(Touch touch) {
		if(!isActive) {
			return;
		}
		// Test if the touch is inside the gui
		if (touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) {
			status=1;
			lastFingerId=touch.fingerId;
		} 
		// Si le doigt était initialisé sur le pad, Ok
		else if(lastFingerId==touch.fingerId) {
			// On calcul les coord
			if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				status=2;
			} else {
				status=5;
				lastFingerId=-1;
			}
		// sinon le joueur joue avec un autre doigt, on l'ignore
		} else {
			return;
		}
		// On normalise les valeur
		if(Normalize) {
			position.x= Mathf.Clamp((touch.position.x-guiCenter.x)/(touchZone.width/2),-1,1);
            position.y= Mathf.Clamp((touch.position.y-guiCenter.y)/(touchZone.height/2),-1,1);
		} else {
			position.x=touch.position.x;
			position.y=touch.position.y;
		}
	}
	public void setActive(bool b) {
		isActive=b;
		// Deactivating also clears the tracked finger and position so a stale press cannot
		// persist.
		if(!b) {
			ResetPad();
		}
	}
}
