/*
 * Sets up a driving scene from saved player preferences in Awake. It picks the player's jeep by
 * JeepNo and applies a day or night look from the DirectionalLight setting. When FreeMode is "Off"
 * it activates the level and spawn point for StartJeepLevel, moves the jeep there and shows that
 * level's checkpoint count. Any other FreeMode value just enables the jeep and hides the timer and
 * checkpoint UI. During play, CheckPointDeduction lowers the shown count by one per call, so the
 * label text doubles as the remaining-checkpoint state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Level roots indexed by StartJeepLevel minus one; each root's direct children are counted as
	/// that level's checkpoints.
	/// </summary>
	public GameObject[] level;

	/// <summary>
	/// Spawn markers paired by index with level; spawnPoint[i] gives the jeep's start pose for
	/// level[i].
	/// </summary>
	public GameObject[] spawnPoint;

	/// <summary>
	/// Selectable vehicles; the saved JeepNo is 1-based, so JeepNo 1 picks jeep[0] and JeepNo 3
	/// picks jeep[2].
	/// </summary>
	public GameObject[] jeep;
	public GameObject finalJeep;

	public GameObject directionalLight;

	public GameObject headLightButton;

	public RCCCarCamera target;

	public GameObject timer;

	public Material daySkybox;

	public Material nightSkybox;

	public GameObject waterTile1;

	public GameObject waterTile2;

	public GameObject chkPoint;

	public Text checkPoints;
	int cp;
	int levelNumber;

	string dLight;
	
	void Awake()
	{
		finalJeep = jeep[PlayerPrefs.GetInt("JeepNo", 1)-1];

		// Only 1 to 15 are handled; any other value matches no case below, leaving the level,
		// spawn point and jeep all inactive.
		levelNumber = PlayerPrefs.GetInt ("StartJeepLevel", 1);

		dLight = PlayerPrefs.GetString ("DirectionalLight", "On");

		// Only an exact "On" (the default) gives day; any other stored string gives night, with
		// the water hidden and the headlight button shown.
		if (dLight == "On") {
			RenderSettings.skybox = daySkybox;
			directionalLight.GetComponent<Light>().intensity = 1.2f;
			waterTile1.GetComponent<MeshRenderer> ().enabled = true;
			waterTile2.GetComponent<MeshRenderer> ().enabled = true;
			headLightButton.SetActive (false);
		}
		else {
			RenderSettings.skybox = nightSkybox;
			directionalLight.GetComponent<Light>().intensity = 0.1f;
			waterTile1.GetComponent<MeshRenderer> ().enabled = false;
			waterTile2.GetComponent<MeshRenderer> ().enabled = false;
			headLightButton.SetActive (true);
		}
		// The level switch runs only for exactly "Off"; every other FreeMode value takes the else
		// branch.
		if (PlayerPrefs.GetString ("FreeMode") == "Off")
		{
			switch (levelNumber)
			{
				
			// Case n uses index n-1 for both spawnPoint and level; for example, StartJeepLevel 4
			// activates spawnPoint[3] and level[3] and shows level[3]'s child count.
			case 1: 
				spawnPoint [0].SetActive (true);
				level[0].SetActive(true);
				// If level[0] has 6 children the label reads "6", which CheckPointDeduction later
				// counts down.
				checkPoints.text = level [0].transform.childCount.ToString ();
				// The jeep is activated and then given the marker's position and rotation, so its
				// start pose comes from the spawn point, not from where it sits in the scene.
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[0].transform.position;	
				finalJeep.transform.rotation = spawnPoint[0].transform.rotation;
				break;
			case 2: 
				spawnPoint [1].SetActive (true);
				level[1].SetActive(true);
				checkPoints.text = level [1].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[1].transform.position;	
				finalJeep.transform.rotation = spawnPoint[1].transform.rotation;				
				break;
			case 3: 
				spawnPoint [2].SetActive (true);
				level[2].SetActive(true);
				checkPoints.text = level [2].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[2].transform.position;	
				finalJeep.transform.rotation = spawnPoint[2].transform.rotation;				
				break;
			case 4: 
				spawnPoint [3].SetActive (true);
				level[3].SetActive(true);
				checkPoints.text = level [3].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[3].transform.position;	
				finalJeep.transform.rotation = spawnPoint[3].transform.rotation;				
				break;
			case 5: 
				spawnPoint [4].SetActive (true);
				level[4].SetActive(true);
				checkPoints.text = level [4].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[4].transform.position;	
				finalJeep.transform.rotation = spawnPoint[4].transform.rotation;				
				break;
			case 6: 
				spawnPoint [5].SetActive (true);
				level[5].SetActive(true);
				checkPoints.text = level [5].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[5].transform.position;	
				finalJeep.transform.rotation = spawnPoint[5].transform.rotation;				
				break;
			case 7: 
				spawnPoint [6].SetActive (true);
				level[6].SetActive(true);
				checkPoints.text = level [6].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[6].transform.position;	
				finalJeep.transform.rotation = spawnPoint[6].transform.rotation;				
				break;
			case 8: 
				spawnPoint [7].SetActive (true);
				level[7].SetActive(true);
				checkPoints.text = level [7].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[7].transform.position;	
				finalJeep.transform.rotation = spawnPoint[7].transform.rotation;				
				break;
			case 9: 
				spawnPoint [8].SetActive (true);
				level[8].SetActive(true);
				checkPoints.text = level [8].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[8].transform.position;	
				finalJeep.transform.rotation = spawnPoint[8].transform.rotation;				
				break;
			case 10: 
				spawnPoint [9].SetActive (true);
				level[9].SetActive(true);
				checkPoints.text = level [9].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[9].transform.position;	
				finalJeep.transform.rotation = spawnPoint[9].transform.rotation;				
				break;
				
			case 11: 
				spawnPoint [10].SetActive (true);
				level[10].SetActive(true);
				checkPoints.text = level [10].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[10].transform.position;	
				finalJeep.transform.rotation = spawnPoint[10].transform.rotation;				
				break;
			case 12: 
				spawnPoint [11].SetActive (true);
				level[11].SetActive(true);
				checkPoints.text = level [11].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[11].transform.position;	
				finalJeep.transform.rotation = spawnPoint[11].transform.rotation;				
				break;
			case 13: 
				spawnPoint [12].SetActive (true);
				level[12].SetActive(true);
				checkPoints.text = level [12].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[12].transform.position;	
				finalJeep.transform.rotation = spawnPoint[12].transform.rotation;				
				break;
			case 14: 
				spawnPoint [13].SetActive (true);
				level[13].SetActive(true);
				checkPoints.text = level [13].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[13].transform.position;	
				finalJeep.transform.rotation = spawnPoint[13].transform.rotation;				
				break;
			case 15: 
				spawnPoint [14].SetActive (true);
				level[14].SetActive(true);
				checkPoints.text = level [14].transform.childCount.ToString ();
				finalJeep.SetActive (true);
				finalJeep.transform.position = spawnPoint[14].transform.position;	
				finalJeep.transform.rotation = spawnPoint[14].transform.rotation;				
				break;
			}
		}
		else
		{
			// No level is activated here and checkPoints.text is not set, so the label keeps
			// whatever text it already has.
			timer.SetActive (false);
			chkPoint.SetActive (false);
			finalJeep.SetActive (true);
		}
	}

	/// <summary>
	/// Parses the label, subtracts one and writes it back, so the UI text is the only store of the
	/// count; for example, "6" becomes "5". The label must hold an integer, or int.Parse throws.
	/// </summary>
	public void CheckPointDeduction()
	{
		cp = int.Parse (checkPoints.text);
		cp--;
		checkPoints.text = cp.ToString ();
	}

}
