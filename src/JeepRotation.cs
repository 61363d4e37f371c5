/*
 * Turns the object 0.6 degrees per frame about its local up axis.
 */
using UnityEngine;

public class JeepRotation : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		gameObject.transform.Rotate (Vector3.up, 0.6f);
	}
}
