/*
 * Locks or unlocks a level-select button at startup by comparing its level with the saved highest
 * completed level, switching the button's sprite and whether it responds to clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIconController2 : MonoBehaviour {

	public int level;
	public Sprite lockImage;
	public Sprite unLockImage;

	int unlockedLevel;

	void Start () {
		unlockedLevel =  PlayerPrefs.GetInt("JeepDesertLevelCompleted", 1);

		if (level <= unlockedLevel) {
			gameObject.GetComponent<Button> ().enabled = true;
			gameObject.GetComponent<Button> ().image.sprite = unLockImage;
		} else {
			gameObject.GetComponent<Button> ().enabled = false;
			gameObject.GetComponent<Button> ().image.sprite = lockImage;
		}
	}

	void Update () {
		
	}
}
