/*
 * Drains a clock image while the car is controlled and calls TimeOver once the clock is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public float[] timerValue;

	Image clock;

	int level;

	float tValue;

	GameObject playerCar;

	bool once;

	void Start () {
		clock = GetComponent<Image> ();
		level = PlayerPrefs.GetInt ("StartJeepLevel", 1);
		// The drain per second is timerValue/1000; for example, timerValue 50 drains 0.05 per
		// second, so a full clock empties in 20 seconds.
		tValue = timerValue [level-1]/1000f;
		playerCar = GameObject.FindGameObjectWithTag ("PlayerCar");
		once = false;
	}

	void Update () {
		if (clock.fillAmount != 0f && playerCar.GetComponent<car>().controlled) {
			clock.fillAmount -= Mathf.Lerp (0f, 1f, Time.deltaTime*tValue);
			// Below 0.2 fill, the parent Animator is switched on.
			if (clock.fillAmount < 0.2f) {
				gameObject.GetComponentInParent<Animator>().enabled = true;
			}
		}
		else if (clock.fillAmount == 0f && !once)
		{
			once = true;
			FindObjectOfType<car>().controlled = false;
			GameObject.Find ("Main Camera").GetComponent<CameraRotation>().enabled = true;
			GameObject.Find ("GUI_Manager").GetComponent<GUIManager>().TimeOver();
		}
	}
}
