/*
 * Sets up a desert driving scene from values saved in PlayerPrefs and keeps two UI labels in step
 * with it. In Awake it picks the saved vehicle and resets the lighting to day. Then, by the saved
 * mode, it either just shows the vehicle or turns on one level's spawn point and course object and
 * moves the vehicle onto that spawn point. The checkpoint label starts as the child count of the
 * activated course object. CheckPointDeduction later counts it down by one per call, parsing the
 * label text each time. Update re-reads the saved coin total every frame so the coin label follows
 * changes made elsewhere.
 */
using UnityEngine;
using EasyRoads3Dv3;
using UnityEngine.UI;

public class GameManager2 : MonoBehaviour
{
    /// <summary>
    /// Course objects for mode value 1, indexed by level number minus one; each direct child counts
    /// as one checkpoint on the label.
    /// </summary>
    public GameObject[] level;
    /// <summary>
    /// Course objects for mode value 2, indexed the same way as level, with their children counted
    /// the same way.
    /// </summary>
    public GameObject[] CheckPointLevel;
    /// <summary>
    /// Start positions shared by both modes; entry i is used for level i + 1, so this array needs
    /// an entry for every level that can be saved.
    /// </summary>
    public GameObject[] spawnPoint;
    /// <summary>
    /// Selectable vehicles; the saved Cars value is one-based, so it picks entry Cars - 1.
    /// </summary>
    public GameObject[] jeep;
    /// <summary>
    /// Public, so it shows in the Inspector, but Awake always overwrites it with the saved choice
    /// from jeep.
    /// </summary>
    public GameObject finalJeep;

    public GameObject directionalLight;
    public GameObject headLightButton;
    public RCCCarCamera target;
    /// <summary>
    /// Working copy of the remaining checkpoint count, refreshed from the label text on every
    /// deduction rather than kept between calls.
    /// </summary>
    int cp;
    int levelNumber, m;
    /// <summary>
    /// Hidden only in mode 0; the other modes leave its active state as the scene sets it.
    /// </summary>
    public GameObject timer;
    public Material daySkybox, nightSkybox;
    public GameObject chkPoint;
    /// <summary>
    /// The label text is the only place the remaining checkpoint count is stored;
    /// CheckPointDeduction reads it back as a number.
    /// </summary>
    public Text checkPoints;
    string dLight;
    public Text coins;

    /// <summary>
    /// Start runs after every Awake in the scene, so the coin label shows the saved total from the
    /// first frame; Update then keeps it current.
    /// </summary>
    void Start()
    {
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
    }

    /// <summary>
    /// Scene setup happens in Awake, before any Start, so scripts that look the vehicle up in their
    /// Start see it already active and placed.
    /// </summary>
    void Awake()
    {
        // With no saved value, Cars defaults to 1 and selects jeep[0]; a saved 3 selects jeep[2].
        finalJeep = jeep[PlayerPrefs.GetInt("Cars", 1) - 1];

        // The saved level is one-based; the default 1 maps to index 0 of spawnPoint, level and
        // CheckPointLevel.
        levelNumber = PlayerPrefs.GetInt("StartJeepDesertLevel", 1);

        dLight = PlayerPrefs.GetString("DirectionalLight", "On");

        // Day skybox, a fixed light intensity of 0.75 and a hidden headlight button are applied in
        // every mode, before the mode branch.
        RenderSettings.skybox = daySkybox;

        directionalLight.GetComponent<Light>().intensity = 0.75f;
        headLightButton.SetActive(false);

        // ModeVal 0 is free driving: no timer and no checkpoint counter, and the vehicle is shown
        // where it already sits in the scene.
        if (PlayerPrefs.GetInt("ModeVal", 0) == 0)
        {
            timer.SetActive(false);
            chkPoint.SetActive(false);
            finalJeep.SetActive(true);
        }
        
        else if (PlayerPrefs.GetInt("ModeVal", 0) == 1)
        {
            // Mode 1 activates the spawn point and course for the saved level, shows its
            // checkpoint count, then places the vehicle. Each case differs only in the index,
            // which is always levelNumber - 1. A levelNumber outside 1 to 12 matches no case, so
            // nothing is activated and the vehicle keeps its scene state.
            switch (levelNumber)
            {
                case 1:
                    spawnPoint[0].SetActive(true);
                    level[0].SetActive(true);
                    // For example, a course object with 8 child checkpoints makes the label read
                    // "8".
                    checkPoints.text = level[0].transform.childCount.ToString();

                    // The position and rotation are copied from the spawn point, so the vehicle
                    // starts on it facing the same way.
                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[0].transform.position;
                    finalJeep.transform.rotation = spawnPoint[0].transform.rotation;
                    break;

                case 2:
                    spawnPoint[1].SetActive(true);
                    level[1].SetActive(true);
                    checkPoints.text = level[1].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[1].transform.position;
                    finalJeep.transform.rotation = spawnPoint[1].transform.rotation;
                    break;

                case 3:
                    spawnPoint[2].SetActive(true);
                    level[2].SetActive(true);
                    checkPoints.text = level[2].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[2].transform.position;
                    finalJeep.transform.rotation = spawnPoint[2].transform.rotation;
                    break;

                case 4:
                    spawnPoint[3].SetActive(true);
                    level[3].SetActive(true);
                    checkPoints.text = level[3].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[3].transform.position;
                    finalJeep.transform.rotation = spawnPoint[3].transform.rotation;
                    break;

                case 5:
                    spawnPoint[4].SetActive(true);
                    level[4].SetActive(true);
                    checkPoints.text = level[4].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[4].transform.position;
                    finalJeep.transform.rotation = spawnPoint[4].transform.rotation;
                    break;

                case 6:
                    spawnPoint[5].SetActive(true);
                    level[5].SetActive(true);
                    checkPoints.text = level[5].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[5].transform.position;
                    finalJeep.transform.rotation = spawnPoint[5].transform.rotation;
                    break;

                case 7:
                    spawnPoint[6].SetActive(true);
                    level[6].SetActive(true);
                    checkPoints.text = level[6].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[6].transform.position;
                    finalJeep.transform.rotation = spawnPoint[6].transform.rotation;
                    break;

                case 8:
                    spawnPoint[7].SetActive(true);
                    level[7].SetActive(true);
                    checkPoints.text = level[7].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[7].transform.position;
                    finalJeep.transform.rotation = spawnPoint[7].transform.rotation;
                    break;

                case 9:
                    spawnPoint[8].SetActive(true);
                    level[8].SetActive(true);
                    checkPoints.text = level[8].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[8].transform.position;
                    finalJeep.transform.rotation = spawnPoint[8].transform.rotation;
                    break;

                case 10:
                    spawnPoint[9].SetActive(true);
                    level[9].SetActive(true);
                    checkPoints.text = level[9].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[9].transform.position;
                    finalJeep.transform.rotation = spawnPoint[9].transform.rotation;
                    break;

                case 11:
                    spawnPoint[10].SetActive(true);
                    level[10].SetActive(true);
                    checkPoints.text = level[10].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[10].transform.position;
                    finalJeep.transform.rotation = spawnPoint[10].transform.rotation;
                    break;

                case 12:
                    spawnPoint[11].SetActive(true);
                    level[11].SetActive(true);
                    checkPoints.text = level[11].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[11].transform.position;
                    finalJeep.transform.rotation = spawnPoint[11].transform.rotation;
                    break;
            }
        }
        
        else if (PlayerPrefs.GetInt("ModeVal", 0) == 2)
        {
            // Mode 2 mirrors mode 1 but activates the CheckPointLevel course for the level and
            // counts its children instead. Spawn points are shared, so both modes start a given
            // level from the same place.
            switch (levelNumber)
            {
                case 1:
					print("case 1 m");
                    spawnPoint[0].SetActive(true);
                    CheckPointLevel[0].SetActive(true);
                    // The counted object here is the mode 2 course, so the two modes can have
                    // different checkpoint totals for the same level.
                    checkPoints.text = CheckPointLevel[0].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[0].transform.position;
                    finalJeep.transform.rotation = spawnPoint[0].transform.rotation;
                    break;

                case 2:
                    spawnPoint[1].SetActive(true);
                    CheckPointLevel[1].SetActive(true);
                    checkPoints.text = CheckPointLevel[1].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[1].transform.position;
                    finalJeep.transform.rotation = spawnPoint[1].transform.rotation;
                    break;

                case 3:
                    spawnPoint[2].SetActive(true);
                    CheckPointLevel[2].SetActive(true);
                    checkPoints.text = CheckPointLevel[2].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[2].transform.position;
                    finalJeep.transform.rotation = spawnPoint[2].transform.rotation;
                    break;

                case 4:
                    spawnPoint[3].SetActive(true);
                    CheckPointLevel[3].SetActive(true);
                    checkPoints.text = CheckPointLevel[3].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[3].transform.position;
                    finalJeep.transform.rotation = spawnPoint[3].transform.rotation;
                    break;

                case 5:
                    spawnPoint[4].SetActive(true);
                    CheckPointLevel[4].SetActive(true);
                    checkPoints.text = CheckPointLevel[4].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[4].transform.position;
                    finalJeep.transform.rotation = spawnPoint[4].transform.rotation;
                    break;

                case 6:
                    spawnPoint[5].SetActive(true);
                    CheckPointLevel[5].SetActive(true);
                    checkPoints.text = CheckPointLevel[5].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[5].transform.position;
                    finalJeep.transform.rotation = spawnPoint[5].transform.rotation;
                    break;

                case 7:
                    spawnPoint[6].SetActive(true);
                    CheckPointLevel[6].SetActive(true);
                    checkPoints.text = CheckPointLevel[6].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[6].transform.position;
                    finalJeep.transform.rotation = spawnPoint[6].transform.rotation;
                    break;

                case 8:
                    spawnPoint[7].SetActive(true);
                    CheckPointLevel[7].SetActive(true);
                    checkPoints.text = CheckPointLevel[7].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[7].transform.position;
                    finalJeep.transform.rotation = spawnPoint[7].transform.rotation;
                    break;

                case 9:
                    spawnPoint[8].SetActive(true);
                    CheckPointLevel[8].SetActive(true);
                    checkPoints.text = CheckPointLevel[8].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[8].transform.position;
                    finalJeep.transform.rotation = spawnPoint[8].transform.rotation;
                    break;

                case 10:
                    spawnPoint[9].SetActive(true);
                    CheckPointLevel[9].SetActive(true);
                    checkPoints.text = CheckPointLevel[9].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[9].transform.position;
                    finalJeep.transform.rotation = spawnPoint[9].transform.rotation;
                    break;

                case 11:
                    spawnPoint[10].SetActive(true);
                    CheckPointLevel[10].SetActive(true);
                    checkPoints.text = CheckPointLevel[10].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[10].transform.position;
                    finalJeep.transform.rotation = spawnPoint[10].transform.rotation;
                    break;

                case 12:
                    spawnPoint[11].SetActive(true);
                    CheckPointLevel[11].SetActive(true);
                    checkPoints.text = CheckPointLevel[11].transform.childCount.ToString();

                    finalJeep.SetActive(true);
                    finalJeep.transform.position = spawnPoint[11].transform.position;
                    finalJeep.transform.rotation = spawnPoint[11].transform.rotation;
                    break;
            }
        }
    }

    /// <summary>
    /// Polling PlayerPrefs every frame means coins saved by any other script appear within one
    /// frame, with no direct call into this class.
    /// </summary>
    void Update()
    {

        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
    }

    /// <summary>
    /// Each call lowers the shown count by one, for example "8" becomes "7". The label must hold a
    /// plain integer for int.Parse to succeed. At "0" a further call shows "-1", because nothing
    /// here stops at zero.
    /// </summary>
    public void CheckPointDeduction()
    {

        cp = int.Parse(checkPoints.text);
        cp--;
        checkPoints.text = cp.ToString();
    }


}
