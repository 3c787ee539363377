using UnityEngine;

/// <summary>
/// Tilt input of the helicopter in gyro mode. ResetRoll takes the device's present tilt as level.
/// </summary>
public class InputGyro : MonoBehaviour {
	public Vector3 level;

	public void ResetRoll() {
		level=Input.acceleration;
	}
}
