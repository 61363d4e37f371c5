/*
 * On enable, copies distance and height onto the main camera's RCCCarCamera; it does nothing if
 * either is missing.
 */
using UnityEngine;

public class RCCCarCameraConfig : MonoBehaviour {

	public float distance = 10f;
	public float height = 5f;

	void OnEnable (){

		Camera myCamera = Camera.main;

		if(!myCamera)
			return;
		
		if(myCamera.GetComponent<RCCCarCamera>()){
			myCamera.GetComponent<RCCCarCamera>().distance = distance;
			myCamera.GetComponent<RCCCarCamera>().height = height;
		}

	}

}
