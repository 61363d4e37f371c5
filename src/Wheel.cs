/*
 * Each frame, places the wheel mesh where its WheelCollider would sit on the ground.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {

	public	WheelCollider wheelC;
	
	Vector3 wheelCCenter;
	
	RaycastHit hit;
	
	void Start () {
	
	}
	
	void Update () {
		
		wheelCCenter = wheelC.transform.TransformPoint (wheelC.center);
		
		// The ray covers full suspension travel plus the radius; a hit puts the centre one radius
		// above the ground, otherwise the wheel hangs at full droop.
		if (Physics.Raycast (wheelCCenter, -wheelC.transform.up, out hit, wheelC.suspensionDistance + wheelC.radius)) {
			transform.position = hit.point + wheelC.transform.up * wheelC.radius;
		} else {
			transform.position = wheelCCenter - wheelC.transform.up * wheelC.suspensionDistance;
		}
	}
	
	void FixedUpdate () {
	
	}
}
