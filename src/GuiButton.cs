using UnityEngine;

/// <summary>
/// Touch button that tracks one finger: status 1 on press, 2 while held, 5 when that finger ends or
/// is cancelled.
/// </summary>
public class GuiButton : MonoBehaviour {
	// GUI Variables
	private GUITexture myGui;
	public Rect touchZone;
	public int status;
	
	public bool left;
	public bool up;
	
	private bool isActive=true;
	
	public void StartMe() {
		isActive=true;
		myGui= (GUITexture)GetComponent (typeof (GUITexture));
		
		// pixelInset is relative to the transform position, given as a screen fraction, so both
		// are added to get screen pixels.
		touchZone=myGui.pixelInset;
		
		touchZone.x+=transform.position.x*Screen.width;
		touchZone.y+=transform.position.y*Screen.height;
	}
	public void ResetButton() {
		lastFingerId=-1;
		status=0;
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
			// left and up record which half of the zone the press landed in; up is true for the
			// lower half since touch y grows upward.
			if(touch.position.x-touchZone.x<touchZone.width/2)
				left=true;
			else left=false;
			if(touch.position.y-touchZone.y<touchZone.height/2)
				up=true;
			else up=false;
		} 
		// Si le doigt était initialisé sur le pad, Ok
		else if(lastFingerId==touch.fingerId) {
			// MAJ 1 On oubli pas les phase.Stationary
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
	}
	public void setActive(bool b) {
		isActive=b;
		if(!b) {
			ResetButton();
		}
	}
}
