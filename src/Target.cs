/*
 * Checkpoint trigger used with GameManager: the first player entry deducts one from the count.
 * Every entry spawns a one-second flash and hides this marker. It then either activates nextPoint
 * or, for the final marker, starts fireworks, stops car control, enables CameraRotation and calls
 * GUIManager.LevelComplete.
 */
using UnityEngine;

public class Target : MonoBehaviour {

	public GameObject nextPoint;

	public bool finalPoint;

	ParticleSystem fireWorks;

	ParticleSystem flash;

	bool once;

	void Start () {
		fireWorks = GameObject.FindGameObjectWithTag("FireWork").GetComponent<ParticleSystem>();
		flash = GameObject.Find("Flash").GetComponent<ParticleSystem>();
		once = false;
	}

	void Update () {
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			// once keeps repeated entries from deducting more than one.
			if (!once) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().CheckPointDeduction ();
				once = true;
			}
			ParticleSystem flashCopy;
			flashCopy = Instantiate (flash, transform.position, col.gameObject.transform.rotation);
			Destroy (flashCopy.gameObject, 1f);

			if (!finalPoint) {
				gameObject.SetActive (false);
				nextPoint.SetActive (true);
			} else {
				gameObject.SetActive (false);
				fireWorks.enableEmission = true;
				FindObjectOfType<car>().controlled = false;
				GameObject.Find ("Main Camera").GetComponent<CameraRotation>().enabled = true;
				GameObject.Find ("GUI_Manager").GetComponent<GUIManager>().LevelComplete();
			}
		}
	}

}
