using UnityEngine;
using UnityEngine.UI;

public class LevelIconController : MonoBehaviour {

	public int level;

	int unlockedLevel;

	void Start () {
		unlockedLevel = PlayerPrefs.GetInt ("CircleLevelCompleted", 1);
	}

	/// <summary>
	/// Icons at or below the stored unlocked level are clickable. unlockedLevel is read only in
	/// Start, and child 1 must always exist.
	/// </summary>
	void Update () {
		if (level <= unlockedLevel) {
			GetComponent<Button> ().enabled = true;
			if (transform.childCount > 0)
			{
			transform.GetChild (0).gameObject.SetActive (false);
			}
			transform.GetChild (1).gameObject.SetActive (true);
		} else {
			GetComponent<Button> ().enabled = false;
			transform.GetChild (1).gameObject.SetActive (false);
		}
	}
}
