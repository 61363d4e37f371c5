using UnityEngine;

/// <summary>
/// Drives the jeep from the input axes while controlled: the vertical axis turns every wheel, the
/// horizontal axis steers the front ones. Once control is taken away it stops driving and brakes.
/// </summary>
public class car : MonoBehaviour {

	public bool controlled = true;

	public WheelCollider[] frontWheels;

	public WheelCollider[] rearWheels;

	public float motorTorque = 400f;

	public float maxSteerAngle = 30f;

	public float brakeTorque = 1500f;

	void Update () {
		float motor = controlled ? Input.GetAxis ("Vertical") * motorTorque : 0f;
		float brake = controlled ? 0f : brakeTorque;

		foreach (WheelCollider wheel in frontWheels) {
			wheel.steerAngle = controlled ? Input.GetAxis ("Horizontal") * maxSteerAngle : 0f;
			wheel.motorTorque = motor;
			wheel.brakeTorque = brake;
		}
		foreach (WheelCollider wheel in rearWheels) {
			wheel.motorTorque = motor;
			wheel.brakeTorque = brake;
		}
	}
}
