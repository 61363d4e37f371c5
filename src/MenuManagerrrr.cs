/*
 * Drives the main menu: it switches panels, browses and buys weapons, and records the chosen
 * weapon, level and settings. It also grants coins for a finished rewarded ad. Coins, quality,
 * volume, gun, level and unlock flags all live in PlayerPrefs, so values written here carry into
 * later scenes and runs. Weapon buttons are tied to models by their GameObject names, which are
 * parsed as 1-based numbers into the guns array. UI events call the public methods, and Start must
 * run first because it fetches the click sound that most handlers play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuManagerrrr : MonoBehaviour
{
    public GameObject mainMenuPanel;
    public GameObject weaponsPanel;
    public GameObject levelSelectionPanel;
    public GameObject settingsPanel;
    public GameObject BonusPanel;
    public GameObject LoadingPanel;

    public Text coins;
    public Text UnsuffiecentBalance;
    public Text PurchaseSuccesfully;

    public Button selectbutton;

    /// <summary>
    /// Index k holds the model for the weapon button named k+1.
    /// </summary>
    public GameObject[] guns;
    public GameObject GunsParents;
    public GameObject notAvailableTxt;

    public Slider Music;
    public AudioSource MusicMain;

    public Toggle Fasest_Toogle, Fast_Toogle, Good_Toogle, Beautiful_Toogle, Fantastic_Toogle;

    /// <summary>
    /// Static, so there is one click source for the class; Start fills it from the AudioSource on
    /// the object named Directional Light.
    /// </summary>
    public static AudioSource bClick;

    bool music;

    /// <summary>
    /// Stops a second press from restarting the not-available blink; only CloseBonusPanel clears
    /// it.
    /// </summary>
    bool notAvailableShown;

    int qualityLevel;

    // Use this for initialization
    void Start () {
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();

        bClick = GameObject.Find("Directional Light").GetComponent<AudioSource>();

        // Time.timeScale is global and survives scene loads, so this undoes any pause carried over
        // from a previous scene.
        Time.timeScale = 1f;
        music = true;

        notAvailableShown = false;

        // The saved name picks a quality index: Fastest 0, Fast 1, Good 3, Beautiful 4, Fantastic
        // 5. Any other stored value, or none, lands on Good at index 3.
        if (PlayerPrefs.GetString("Quality") == "Fastest")
        {
            Fasest_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(0, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fast")
        {
            Fast_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(1, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Beautiful")
        {
            Beautiful_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(4, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fantastic")
        {
            Fantastic_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(5, true);
        }
        else
        {
            Good_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(3, true);
        }

        Music.maxValue = 1f;

        // On a first run the volume defaults to 0.5.
        Music.value = PlayerPrefs.GetFloat("Volume", 0.5f);
           
	}

    void Update()
    {

        // Escape quits from any panel of the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // This is copied every frame, so dragging the slider changes the volume at once; it is
        // saved only in CloseSettingPanel.
        MusicMain.volume = Music.value;
    }

    /// <summary>
    /// Each quality handler acts only when its toggle turns on, so an off event can't overwrite the
    /// choice. The stored names match those Start reads back.
    /// </summary>
    public void fastet(bool value)
    {
        if (value == true)
        {
            PlayerPrefs.SetString("Quality", "Fastest");
            QualitySettings.SetQualityLevel(0, true);
        }
    }

    public void Fast(bool value)
    {
        if (value == true)
        {
            PlayerPrefs.SetString("Quality", "Fast");
            QualitySettings.SetQualityLevel(1, true);
        }
    }

    public void Good(bool value)
    {
        if (value == true)
        {
            PlayerPrefs.SetString("Quality", "Good");
            QualitySettings.SetQualityLevel(3, true);
        }
    }
    public void Beautiful(bool value)
    {
        if (value == true)
        {
            PlayerPrefs.SetString("Quality", "Beautiful");
            QualitySettings.SetQualityLevel(4, true);
        }
    }

    public void Fantastic(bool value)
    {
        if (value == true)
        {
            PlayerPrefs.SetString("Quality", "Fantastic");
            QualitySettings.SetQualityLevel(5, true);
        }
    }

    public void Play()
    {
        bClick.Play();
        mainMenuPanel.SetActive(false);
        weaponsPanel.SetActive(true);

        // Only children with one-character names count as weapon slots. The child at position i
        // shows guns[i], so those children must sit in the same order as the array.
        for (int i = 0; i < weaponsPanel.transform.childCount; i++)
        {
            if (weaponsPanel.transform.GetChild(i).name.Length == 1 && weaponsPanel.transform.GetChild(i).gameObject.activeSelf == true)
            {
                guns[i].SetActive(true);
            }
        }

        levelSelectionPanel.SetActive(false);
        settingsPanel.SetActive(false);
        LoadingPanel.SetActive(false);
    }

    public void Settings()
    {
        bClick.Play();
        settingsPanel.SetActive(true);
    }

    public void NextWeapon(GameObject next)
    {
        bClick.Play();
        

        // The name is read as a 1-based number, so an object named 3 shows guns[2]. A non-numeric
        // name makes int.Parse throw.
        guns[int.Parse(next.name) - 1].SetActive(true);
        next.SetActive(true);         
        
    }

    /// <summary>
    /// Hides the model and the object, using the same name-to-index rule as NextWeapon.
    /// </summary>
    public void thisWeapon(GameObject current)
    {
        bClick.Play();
        guns[int.Parse(current.name) - 1].SetActive(false);
        current.SetActive(false);
    }

    public void PrevWeapon(GameObject prev)
    {
        bClick.Play();
        guns[int.Parse(prev.name) - 1].SetActive(true);
        prev.SetActive(true);
    }


    public void SelectWeapon(GameObject thisButton)
    {
        bClick.Play();
        // Saves the parent's name as the gun number, so the button must sit under an object named
        // by that number.
        PlayerPrefs.SetInt("Gun", int.Parse(thisButton.transform.parent.gameObject.name));

        mainMenuPanel.SetActive(false);
        weaponsPanel.SetActive(false);
        levelSelectionPanel.SetActive(true);
        settingsPanel.SetActive(false);
        LoadingPanel.SetActive(false);

        // Hides every model so none stay visible over level selection.
        foreach (var gun in guns)
            gun.SetActive(false);
    }

    public void DeactivateMenu(GameObject thisPanel)
    {
        bClick.Play();

        foreach (var gun in guns)
            gun.SetActive(false);

        thisPanel.SetActive(false);
    }

    public void ActivateMenu(GameObject thisPanel)
    {
        bClick.Play();
        GunsParents.SetActive(true);

        thisPanel.SetActive(true);

        // Only a panel named Weapons shows models again, using the same slot rule as Play.
        if (thisPanel.transform.name == "Weapons")
        {
            for(int i = 0; i < weaponsPanel.transform.childCount; i ++)
            {
                if(weaponsPanel.transform.GetChild(i).name.Length == 1 && weaponsPanel.transform.GetChild(i).gameObject.activeSelf == true)
                {
                    guns[i].SetActive(true);
                }
            }
        }
    }

    public void PlayLevel(int n)
    {
        bClick.Play();
        levelSelectionPanel.SetActive(false);
        LoadingPanel.SetActive(true);
        PlayerPrefs.SetInt("Level", n);
        // Saves the level number before the loading panel shows; every level gets the scene name
        // Desert.
        Loadiing.loadScene = "Desert";
    }

    public void CloseSettings()
    {
        // Setting this flag to true is the close signal; BonusButton clears the same flag to open
        // the bonus panel.
        settingsPanel.GetComponent<Animator>().SetBool("PauseMenuOff", true);
    }

    public void CloseBonusPanel()
    {
        BonusPanel.GetComponent<Animator>().SetBool("PauseMenuOff", true);
        GunsParents.SetActive(true);
        notAvailableShown = false;
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.game");
    }

    public void militaryAdd()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.military.game");
    }

    public void BuyWeapon(GameObject buyButton)
    {
        // The price comes from the text under the object named GunPrice. With 1500 coins and a
        // price of 1000, 500 coins are saved and "Unlocked" is stored under the parent's name.
        // Then the buy button and price hide and the Select image turns on.
        int price = int.Parse(GameObject.Find("GunPrice").GetComponentInChildren<Text>().text);

        if (PlayerPrefs.GetInt("Coins", 0) < price)
        {
            UnsuffiecentBalance.gameObject.SetActive(true);
        }   
        else
        {
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins", 0) - price));
            PlayerPrefs.SetString(buyButton.transform.parent.gameObject.name, "Unlocked");
            coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
            PurchaseSuccesfully.gameObject.SetActive(true);
            buyButton.gameObject.SetActive(false);
            GameObject.Find("GunPrice").SetActive(false);
            GameObject.Find("Select").GetComponent<Image>().enabled = true;
        }
    }

    public void BonusButton()
    {
        GunsParents.SetActive(false);
        BonusPanel.SetActive(true);
        BonusPanel.GetComponent<Animator>().SetBool("PauseMenuOff", false);
    }

    public void RewardedVideo()
    {
        ShowRewardedAd();
    }

    public void ShowRewardedAd()

    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Coins are granted only for ShowResult.Finished; a skipped or failed ad adds nothing.
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => { if (result == ShowResult.Finished) GiveReward(); } });
        }
        else if (!notAvailableShown)
        {
            // The flag is set before the coroutine starts, so repeated presses while no ad is
            // ready blink the message once until the bonus panel closes.
            notAvailableShown = true;
            StartCoroutine(NotAvailableText());
        }
    }

    void GiveReward()
    {
        // Adds 1000 coins for each finished ad and refreshes the label from the stored value.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 1000);
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
    }

    /// <summary>
    /// Blinks the message four times, 1 s on and 0.5 s off, for about 5.5 s in all.
    /// </summary>
    IEnumerator NotAvailableText()
    {
        notAvailableTxt.SetActive(true);
        yield return new WaitForSeconds(1);
        notAvailableTxt.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        notAvailableTxt.SetActive(true);
        yield return new WaitForSeconds(1);
        notAvailableTxt.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        notAvailableTxt.SetActive(true);
        yield return new WaitForSeconds(1);
        notAvailableTxt.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        notAvailableTxt.SetActive(true);
        yield return new WaitForSeconds(1);
        notAvailableTxt.SetActive(false);
    }

    public void CloseSettingPanel()
    {
        settingsPanel.SetActive(false);
        mainMenuPanel.SetActive(true);
        // Persists the volume the slider set; Start reads it back into the slider.
        PlayerPrefs.SetFloat("Volume", MusicMain.volume);
    }

    public void Quit()
    {
        bClick.Play();
        Application.Quit();
    }



}
