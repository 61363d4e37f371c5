using UnityEngine;

/// <summary>
/// Disabled until a run ends; then the camera circles the car tagged "PlayerCar" by a fixed step
/// each frame.
/// </summary>
public class CameraRotation : MonoBehaviour {

	Transform playerCar;

	void Start () {
		playerCar = GameObject.FindGameObjectWithTag ("PlayerCar").transform;
	}

	void Update () {
		transform.RotateAround (playerCar.position, Vector3.up, 0.6f);
	}
}
