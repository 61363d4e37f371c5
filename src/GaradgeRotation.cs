using UnityEngine;

public class GaradgeRotation : MonoBehaviour {

	public float rotationValue;

	void Start () {

	}

	/// <summary>
	/// Each frame the yaw moves 2% of the remaining gap toward -rotationValue, so turn speed
	/// depends on frame rate.
	/// </summary>
	void Update () {
		transform.eulerAngles = Vector3.Lerp (transform.eulerAngles, new Vector3
		                                      (transform.eulerAngles.x, -rotationValue, transform.eulerAngles.z), 0.02f);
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
