/*
 * Drives the main-menu scene. It switches which of the menu, garage, level-selection, quit,
 * settings and not-enough-coins panels is shown, applies and toggles a global mute saved under
 * "Sound", and writes the player's choices into PlayerPrefs before loading the gameplay scene.
 * Start runs once: it applies the saved mute state and opens level selection directly when the
 * "next" flag is 1, then clears that flag. LateUpdate shows the "coins" balance and handles
 * Escape. The public methods switch panels or store settings, and most of them play the click clip
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerMM : MonoBehaviour
{
    public AudioSource Asource;
    public AudioClip Aclip;

    public GameObject MainMenuPanel;
    public GameObject GaragePanel;
    public GameObject LevelSelectionPanel;
    public GameObject QuitPanel;
    public GameObject SettingsPanel;
    /// <summary>
    /// Shown by the garage's purchase handlers when coins run short; BackButton returns from it to
    /// the garage.
    /// </summary>
    public GameObject notEnoughPricePanel;
    public GameObject sound;
    public Sprite soundOn, soundOff;
    /// <summary>
    /// Parent whose first nine children (indices 0 to 8) are all hidden when backing out of the
    /// garage.
    /// </summary>
    public GameObject Players;
    public Text CoinText1;
    public GameObject loadingPanel;

    void Start()
    {
        // Requests a banner ad as soon as the menu starts; the argument is passed through as is.
        ConsoliAds.Instance.ShowBanner(1);
        // Forces a 1280x800 full-screen resolution every time the menu scene starts.
        Screen.SetResolution(1280, 800, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // "next" is a one-shot flag: when it is 1 the menu opens on level selection instead of the
        // main panel, and it is reset to 0 so the next visit opens normally.
        if (PlayerPrefs.GetInt("next", 0) == 1)
        {
            MainMenuPanel.SetActive(false);
            LevelSelectionPanel.SetActive(true);
            PlayerPrefs.SetInt("next", 0);
        }


        // FindObjectsOfType returns only the active sources loaded at this moment, so sources
        // created or enabled later are not muted here.
        AudioSource[] AllAudioSources = FindObjectsOfType<AudioSource>();
        // "Sound" 0 means unmuted and 1 means muted; any other stored value matches neither branch
        // and leaves every source's mute state unchanged.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            foreach (AudioSource audioS in AllAudioSources)
            {
                audioS.mute = false;
            }
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            foreach (AudioSource audioS in AllAudioSources)
            {
                audioS.mute = true;
            }
        }




    }
    void LateUpdate()
    {
        // Refreshed every frame, so a coin deduction made by a garage purchase shows up
        // immediately without any explicit update call.
        CoinText1.text = string.Empty + PlayerPrefs.GetInt("coins", 0);
        // Escape only toggles between the main menu and the quit panel; when any other panel is
        // showing, the key does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (MainMenuPanel.activeInHierarchy)
            {
                QuitPanel.SetActive(true);
                MainMenuPanel.SetActive(false);
            }
            else if (QuitPanel.activeInHierarchy)
            {
                MainMenuPanel.SetActive(true);
                QuitPanel.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Flips "Sound" between 0 and 1, applies the new state to every active AudioSource, and swaps
    /// the toggle's sprite to match; a stored value other than 0 or 1 makes the button do nothing.
    /// </summary>
    public void SoundOnOff()
    {
        AudioSource[] AllAudioSources = FindObjectsOfType<AudioSource>();
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            foreach (AudioSource audioS in AllAudioSources)
            {
                audioS.mute = true;
            }
            sound.GetComponent<Image>().sprite = soundOff;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            foreach (AudioSource audioS in AllAudioSources)
            {
                audioS.mute = false;
            }
            sound.GetComponent<Image>().sprite = soundOn;
        }
    }
    public void playButton()
    {
        Asource.PlayOneShot(Aclip);
        GaragePanel.SetActive(true);
        MainMenuPanel.SetActive(false);
    }

    public void RateUs()
    {
        Asource.PlayOneShot(Aclip);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cityparking");

    }


    public void QuitButton()
    {
        Asource.PlayOneShot(Aclip);
        QuitPanel.SetActive(true);
        MainMenuPanel.SetActive(false);
    }
    public void moreGames()
    {
        Asource.PlayOneShot(Aclip);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void QuitYes()
    {
        Asource.PlayOneShot(Aclip);
        Application.Quit();
    }
    public void QuitNo()
    {
        Asource.PlayOneShot(Aclip);
        QuitPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }




    public void BackButton()
    {
        // Runs before the click sound and before any panel check, so it happens on every back
        // press, even when no listed panel is active.
        AdManager.VideoAds();
        Asource.PlayOneShot(Aclip);
        // Only the first active panel in this order is handled. Level selection goes back to the
        // garage, the garage goes back to the main menu, and the shortage and settings panels each
        // return to their parent.
        if (LevelSelectionPanel.activeInHierarchy)
        {
            GaragePanel.SetActive(true);
            LevelSelectionPanel.SetActive(false);
        }
        else if (GaragePanel.activeInHierarchy)
        {
            MainMenuPanel.SetActive(true);
            GaragePanel.SetActive(false);
            // GetChild throws if Players has fewer than nine children, so this block needs at
            // least indices 0 to 8 to exist.
            Players.transform.GetChild(0).gameObject.SetActive(false);
            Players.transform.GetChild(1).gameObject.SetActive(false);
            Players.transform.GetChild(2).gameObject.SetActive(false);
            Players.transform.GetChild(3).gameObject.SetActive(false);
            Players.transform.GetChild(4).gameObject.SetActive(false);
            Players.transform.GetChild(5).gameObject.SetActive(false);
            Players.transform.GetChild(6).gameObject.SetActive(false);
            Players.transform.GetChild(7).gameObject.SetActive(false);
            Players.transform.GetChild(8).gameObject.SetActive(false);
        }
        else if (notEnoughPricePanel.activeInHierarchy)
        {
            GaragePanel.SetActive(true);
            notEnoughPricePanel.SetActive(false);
        }
        else if (SettingsPanel.activeInHierarchy)
        {
            SettingsPanel.SetActive(false);
            MainMenuPanel.SetActive(true);
        }


    }






    /// <summary>
    /// Each LevelN method stores N-1 under "unlocklevel" and loads the same "Downtown 1" scene; for
    /// example, Level3 stores 2. The loading panel is switched on before the synchronous load
    /// begins.
    /// </summary>
    public void Level1()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 0);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level2()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 1);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level3()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 2);
        SceneManager.LoadScene("Downtown 1");

    }
    public void Level4()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 3);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level5()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 4);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level6()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 5);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level7()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 6);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level8()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 7);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level9()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 8);
        SceneManager.LoadScene("Downtown 1");
    }
    public void Level10()
    {
        Asource.PlayOneShot(Aclip);
        loadingPanel.SetActive(true);
        PlayerPrefs.SetInt("unlocklevel", 9);
        SceneManager.LoadScene("Downtown 1");
    }

    /// <summary>
    /// Clears every saved key, including coins, purchased cars, "Sound" and "control".
    /// </summary>
    public void playerprefsdelete()
    {
        PlayerPrefs.DeleteAll();
    }

    public void SettingButton()
    {
        MainMenuPanel.SetActive(false);
        SettingsPanel.SetActive(true);
    }

    /// <summary>
    /// The control scheme is saved as a number under "control": 0 for arrows, 1 for tilt, 2 for
    /// steering.
    /// </summary>
    public void ArrowsControl()
    {
        PlayerPrefs.SetInt("control", 0);
    }

    public void TiltControl()
    {
        PlayerPrefs.SetInt("control", 1);
    }

    public void SteeringControl()
    {
        PlayerPrefs.SetInt("control", 2);

    }
}
