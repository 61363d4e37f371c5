using UnityEngine;

public class GaradgeRotation : MonoBehaviour {

	public float rotationValue;

	void Start () {

	}

	/// <summary>
	/// Each frame the yaw moves 2% of the remaining gap toward -rotationValue the short way
	/// round, so turn speed depends on frame rate.
	/// </summary>
	void Update () {
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x,
		                                      Mathf.LerpAngle (transform.eulerAngles.y, -rotationValue, 0.02f), transform.eulerAngles.z);
	}

	/// <summary>
	/// Next subtracts and Prev adds, so the target yaw moves the opposite way.
	/// </summary>
	public void NextVehicle(float value)
	{
		rotationValue -= value;
	}

	public void PrevVehicle(float value)
	{
		rotationValue += value;
	}
}
