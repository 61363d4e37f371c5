/*
 * Emits dust only while the wheel is grounded on a collider tagged terrain and spinning above 400
 * rpm; otherwise emission is switched off.
 */
using UnityEngine;

public class WheelSmoke : MonoBehaviour {

	WheelCollider wc;
	
	public ParticleSystem dustSmoke;

	void Start () {
		wc = GetComponent <WheelCollider> ();
	}
	
	void Update () {
		if (wc.isGrounded) {
			WheelHit wh;
			if (wc.GetGroundHit (out wh)) {
			if (wh.collider.tag == "terrain" && wc.rpm > 400f) {
				dustSmoke.enableEmission = true;
			} else {
				dustSmoke.enableEmission = false;
			}
			}
		}
		else {
			dustSmoke.enableEmission = false;
		}
	}
}
