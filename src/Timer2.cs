/*
 * Drains a radial clock image while the player's vehicle is controlled. When the clock empties, it
 * ends the run once by stopping control, enabling camera rotation and telling the GUI manager that
 * time is over.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer2 : MonoBehaviour
{

    private Image clock;
    public float[] timerValue;
    int level;

    float tValue;

    GameObject playerCar;
    bool once;


    void Start()
    {
        clock = GetComponent<Image>();
        level = PlayerPrefs.GetInt("StartJeepDesertLevel", 1);
        tValue = timerValue[level - 1] / 1000;


        playerCar = GameObject.FindGameObjectWithTag("PlayerCar");
        once = false;
    }

    void Update()
    {

        if (clock.fillAmount != 0 && playerCar.GetComponent<car>().controlled)
        {
            // Lerp(0, 1, x) returns x clamped to 0..1, so the fill drops by deltaTime * tValue;
            // timerValue 50 gives tValue 0.05, emptying a full clock in 20 seconds.
            clock.fillAmount -= Mathf.Lerp(0, 1, Time.deltaTime * tValue);
            if (clock.fillAmount < 0.2f)
            {
                gameObject.GetComponentInParent<Animator>().enabled = true;
            }
        }
        else if (clock.fillAmount == 0 && !once)
        {
            // Set first so this branch, and TimeOver, run only once.
            once = true;
            FindObjectOfType<car>().controlled = false;
            GameObject.Find("Main Camera").GetComponent<CameraRotation>().enabled = true;
            GameObject.Find("GUI_Manager").GetComponent<GUIManager2>().TimeOver();
        }
    }
}
