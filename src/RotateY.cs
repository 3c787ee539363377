using UnityEngine;

/// <summary>
/// Turns a rotor blade about Y at speed degrees a second.
/// </summary>
public class RotateY : MonoBehaviour {
	public float speed=1200;

	void Update() {
		transform.Rotate(0,speed*Time.deltaTime,0);
	}
	public float getSpeed() {
		return speed;
	}
	public void setSpeedAbs(float s) {
		speed=s;
	}
}
