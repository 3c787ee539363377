using UnityEngine;

/// <summary>
/// Turns a rotor blade about Z at speed degrees a second.
/// </summary>
public class RotateZ : MonoBehaviour {
	public float speed=1200;

	void Update() {
		transform.Rotate(0,0,speed*Time.deltaTime);
	}
	public float getSpeed() {
		return speed;
	}
	public void setSpeedAbs(float s) {
		speed=s;
	}
}
