using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the end-of-run panels of the jeep scene. Completing a level opens the next one by raising
/// the completed-level key to the played level + 1; it is never lowered.
/// </summary>
public class GUIManager : MonoBehaviour {

	public GameObject levelCompletePanel;

	public GameObject timeOverPanel;

	public GameObject gameOverPanel;

	protected virtual string playedLevelKey { get { return "StartJeepLevel"; } }

	protected virtual string completedLevelKey { get { return "CheckpointLevelCompleted"; } }

	public void LevelComplete () {
		levelCompletePanel.SetActive (true);
		int next = PlayerPrefs.GetInt (playedLevelKey, 1) + 1;
		if (next > PlayerPrefs.GetInt (completedLevelKey, 1)) {
			PlayerPrefs.SetInt (completedLevelKey, next);
		}
	}

	public void TimeOver () {
		timeOverPanel.SetActive (true);
	}

	public void GameOver (float delay) {
		StartCoroutine (ShowGameOver (delay));
	}

	IEnumerator ShowGameOver (float delay) {
		yield return new WaitForSeconds (delay);
		gameOverPanel.SetActive (true);
	}
}
