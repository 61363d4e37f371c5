/*
 * When the player enters, car control is disabled and GUIManager.GameOver(1f) is called.
 */
using UnityEngine;

public class WaterCollision : MonoBehaviour {


	void Start () {
	
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			FindObjectOfType<car>().controlled = false;
			GameObject.Find ("GUI_Manager").GetComponent<GUIManager>().GameOver(1f);
		}
	}
}
