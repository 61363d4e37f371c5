/*
 * Ring checkpoint trigger: the first player entry deducts one from GameManager2's count and adds
 * 60 saved coins. Every entry plays a flash and then either shows the next ring or, for the final
 * ring, ends the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class RingTarget : MonoBehaviour {

	public GameObject nextPoint;
	
	public bool finalPoint;
	
	ParticleSystem flash;
	
	ParticleSystem fireWorks;
	
	public Text coinsText;
	
	bool once;

	void Start () {
		fireWorks = GameObject.FindGameObjectWithTag("FireWork").GetComponent<ParticleSystem>();
		flash = GameObject.Find("Flash").GetComponent<ParticleSystem>();
		once = false;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			// once stops later entries from deducting or paying again, but the flash still plays
			// each time.
			if (!once) {
				GameObject.Find ("GameManager").GetComponent<GameManager2> ().CheckPointDeduction ();
				once = true;
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + 60);
				coinsText.text = PlayerPrefs.GetInt ("Coins", 0).ToString ();
			}
				ParticleSystem flashCopy;
				flashCopy = Instantiate (flash, transform.position, col.gameObject.transform.rotation);
				Destroy (flashCopy.gameObject, 1f);
	
				if (!finalPoint) {
			nextPoint.SetActive (true);
				} else {
						// Final ring: hides itself, starts fireworks, takes control away from the
						// car and reports completion to GUIManager2.
						gameObject.SetActive (false);
						fireWorks.enableEmission = true;
						FindObjectOfType<car> ().controlled = false;
						GameObject.Find ("Main Camera").GetComponent<CameraRotation> ().enabled = true;
						GameObject.Find ("GUI_Manager").GetComponent<GUIManager2> ().LevelComplete ();
				}
			}
	}
	

	/// <summary>
	/// A non-final ring stays visible on entry and is hidden only when the player leaves it.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player") {
		gameObject.SetActive (false);
		}
		}
}
