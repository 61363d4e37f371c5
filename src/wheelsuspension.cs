/*
 * Snaps this object to the wheel collider's position every frame.
 */
using UnityEngine;

public class wheelsuspension : MonoBehaviour {

	public WheelCollider wc;

	void Start () {
	
	}

	void Update () {
		transform.position = wc.transform.position;
	}
}
