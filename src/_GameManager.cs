/*
 * Runs one level of a vehicle scene from start to result: time starts frozen, a coroutine types
 * out the objective, and then the panel for the saved "level" is shown. Each frame it reads the
 * shared counters _CountCheck.count and _GameConstants.heatlh and ends the level once, with either
 * the clear or the fail panel. Both panels stop the vehicle's audio, freeze time and fill in the
 * time, score and mistakes texts. Button handlers pause, resume, restart or advance, and a clear
 * updates the "lastunlock", "scoreN" and "XP" preferences.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class _GameManager : MonoBehaviour {

    public GameObject PauseMenu;
    public GameObject LevelClear;
    public GameObject LevelFailed;
    public GameObject Controllers;
    public GameObject Tutorial;
    UnityEngine.UI.Text TimeText, XpText;
    public GameObject Stars;

    /// <summary>
    /// Per-level objective panels; ShowTutorialClick shows the one matching PlayerPrefs "level",
    /// and the pause, resume and restart handlers hide all six.
    /// </summary>
    public GameObject Level1, Level2, Level3, Level4, Level5, Level6;

    /// <summary>
    /// Latch set when the level ends, so the result panel with its ad, sound and saves fires at
    /// most once per scene load.
    /// </summary>
    bool levelStatus;

    public _VehicleController vc;
    public UnityEngine.UI.Text TutorialText;
    /// <summary>
    /// Set by SkipClick; the typing loop in waitForNext tests it before each character.
    /// </summary>
    bool skip;
    public GameObject skipButton;
    public AudioClip LevelComplete, LevelFail, GameplaySound;
    /// <summary>
    /// AudioSource on the object named "Main Camera", found in Awake; it plays the gameplay music
    /// and the clear and fail sounds.
    /// </summary>
    AudioSource audio;
    AudioSource[] GameAudio;
	// Use this for initialization
	
    void Awake()
    {
        audio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        // Gameplay stays frozen until the typing coroutine sets time running.
        Time.timeScale = 0;
        levelStatus = false;
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }


	void Start () {
        Controllers.SetActive(false);
        LevelClear.SetActive(false);
        LevelFailed.SetActive(false);
        PauseMenu.SetActive(false);
        StartCoroutine(waitForNext());
        audio.clip = GameplaySound;
        audio.Play();
        MoPubAds.hideBanner();
	}

	// Update is called once per frame
	void Update () {
        // If the count reaches 3 and health drops to 0 in the same frame, the clear check runs
        // first and sets the latch, so the level counts as cleared.
        if (_CountCheck.count >= 3 && !levelStatus)
        {
            levelStatus = true;
            ShowLevelClear();
        }
        if (_GameConstants.heatlh <= 0 && !levelStatus)
        {
            levelStatus = true;
            ShowLevelFail();
        }
	}
    /// <summary>
    /// Hides the objective text and shows the saved level's panel, hiding the previous level's
    /// panel; level 1 hides nothing, and a value outside 1–6 shows no panel. Time is frozen again
    /// here.
    /// </summary>
    public void ShowTutorialClick()
    {
        Time.timeScale = 0;
        MoPubAds.hideBanner();
        Tutorial.SetActive(false);
        if (PlayerPrefs.GetInt("level") == 1)
        {
            Level1.SetActive(true);

        }

        else if (PlayerPrefs.GetInt("level") == 2)
        {
            Level1.SetActive(false);
            Level2.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("level") == 3)
        {
            Level2.SetActive(false);
            Level3.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("level") == 4)
        {
            Level3.SetActive(false);
            Level4.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("level") == 5)
        {
            Level4.SetActive(false);
            Level5.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("level") == 6)
        {
            Level5.SetActive(false);
            Level6.SetActive(true);
        }
    }
    /// <summary>
    /// Types the objective one character per 0.13 s, using ObjectiveText1 when "language" is 1 and
    /// ObjectiveText2 otherwise (an unset key reads as 0). It then waits 2 s and opens the level
    /// panel; a 20-character text takes about 2.6 s plus that pause.
    /// </summary>
    IEnumerator waitForNext()
    {
        int length;
        if (PlayerPrefs.GetInt("language") == 1)
        {
            length = _GameConstants.ObjectiveText1.Length;
            for (int x = 0; x < length && !skip; x++)
            {
                TutorialText.text = TutorialText.text + _GameConstants.ObjectiveText1[x];
                // Set before each wait because Awake froze time, and WaitForSeconds counts scaled
                // time, so at 0 it would never finish.
                Time.timeScale = 1;
                yield return new WaitForSeconds(0.13f);
            }
        }
        else
        {
            length = _GameConstants.ObjectiveText2.Length ;
            for (int x = 0; x < length && !skip; x++)
            {
                TutorialText.text = TutorialText.text + _GameConstants.ObjectiveText2[x];
                Time.timeScale = 1;
                yield return new WaitForSeconds(0.13f);
            }
        }
        // This pause also runs after a skip, leaving the full text readable for 2 s.
        yield return new WaitForSeconds(2);
        ShowTutorialClick();

    }
    /// <summary>
    /// Shows the whole objective at once; the coroutine wakes, sees skip at the loop test and
    /// leaves without appending again, since each append comes before its wait.
    /// </summary>
    public void SkipClick()
    {
        TutorialText.text = string.Empty;
        skipButton.SetActive(false);
        skip = true;
        if (PlayerPrefs.GetInt("language") == 1)
        {
            TutorialText.text = _GameConstants.ObjectiveText1;
        }
        else
        {
            TutorialText.text = _GameConstants.ObjectiveText2;
        }
    }
    /// <summary>
    /// Controllers is left as it is here; OnResume shows it again.
    /// </summary>
    public void OnPauseClick()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnPause);
        PauseMenu.SetActive(true);
        Tutorial.SetActive(false);
        vc.Beltwarning.SetActive(false);
        vc.IndicatorsWarning.SetActive(false);
        LevelClear.SetActive(false);
        LevelFailed.SetActive(false);
        Level1.SetActive(false);
        Level2.SetActive(false);
        Level3.SetActive(false);
        Level4.SetActive(false);
        Level5.SetActive(false);
        Level6.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Reloads build index 2; time is set to 1 first because Time.timeScale is global and survives
    /// scene loads. OnNextLevel calls this after changing "level".
    /// </summary>
    public void OnRestart()
    {
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
        LevelClear.SetActive(false);
        LevelFailed.SetActive(false);
        Level1.SetActive(false);
        Level2.SetActive(false);
        Level3.SetActive(false);
        Level4.SetActive(false);
        Level5.SetActive(false);
        Level6.SetActive(false);
        Application.LoadLevel(2);
    }
    public void OnMainMenu()
    {
        Time.timeScale = 1;

        Application.LoadLevel(1);
    }
    public void OnResume()
    {
        MoPubAds.hideBanner();
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
        Controllers.SetActive(true);
        LevelClear.SetActive(false);
        LevelFailed.SetActive(false);
        Level1.SetActive(false);
        Level2.SetActive(false);
        Level3.SetActive(false);
        Level4.SetActive(false);
        Level5.SetActive(false);
        Level6.SetActive(false);
    }

    /// <summary>
    /// Unlike OnResume, this leaves Time.timeScale unchanged.
    /// </summary>
    public void ShowControllers()
    {
        MoPubAds.hideBanner();
        Controllers.SetActive(true);
        LevelClear.SetActive(false);
        LevelFailed.SetActive(false);
    }
    /// <summary>
    /// Handles a won level: ad, clear sound, silenced vehicle, frozen time, unlock step, a 500
    /// bonus, XP banking, result texts, stars and a best score per level.
    /// </summary>
    public void ShowLevelClear()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

        audio.clip = LevelComplete;
        audio.PlayOneShot(LevelComplete);
        // VehicleId 0–4 picks vc.v1 to vc.v5, and every AudioSource under that vehicle is stopped.
        if (PlayerPrefs.GetInt("VehicleId") == 0)
        {
            GameAudio = vc.v1.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 1)
        {
            GameAudio = vc.v2.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 2)
        {
            GameAudio = vc.v3.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 3)
        {
            GameAudio = vc.v4.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 4)
        {
            GameAudio = vc.v5.GetComponentsInChildren<AudioSource>();
        }
        foreach (AudioSource a in GameAudio)
        {
            a.Stop();
        }
        Time.timeScale = 0;
        // The panels are switched before the GameObject.Find lookups below, which skip inactive
        // objects.
        LevelClear.SetActive(true);
        LevelFailed.SetActive(false);
        vc.Beltwarning.SetActive(false);
        vc.IndicatorsWarning.SetActive(false);

        // Clearing the furthest unlocked level steps lastunlock up by one, with 6 as the ceiling; a
        // replayed earlier level or any other value leaves it as it is.
        if (PlayerPrefs.GetInt("level") == PlayerPrefs.GetInt("lastunlock"))
        if (PlayerPrefs.GetInt("lastunlock") == 1)
        {
            PlayerPrefs.SetInt("lastunlock", 2);
        }
        else if (PlayerPrefs.GetInt("lastunlock") == 2)
        {
            PlayerPrefs.SetInt("lastunlock", 3);
        }

        else if (PlayerPrefs.GetInt("lastunlock") == 3)
        {
            PlayerPrefs.SetInt("lastunlock", 4);
        }

        else if (PlayerPrefs.GetInt("lastunlock") == 4)
        {
            PlayerPrefs.SetInt("lastunlock", 5);
        }

        else if (PlayerPrefs.GetInt("lastunlock") == 5)
        {
            PlayerPrefs.SetInt("lastunlock", 6);
        }

        // Clear-only bonus: a run ending at 250 becomes 750 here, adds 750 to TotalXps and earns
        // three stars.
        _GameConstants.score = _GameConstants.score + 500;

        _GameConstants.TotalXps = _GameConstants.TotalXps + _GameConstants.score;
        PlayerPrefs.SetInt("XP", _GameConstants.TotalXps);
        GameObject.Find("timetext").GetComponent<UnityEngine.UI.Text>().text = _GameConstants.ShowTime();
        GameObject.Find("Xptext").GetComponent<UnityEngine.UI.Text>().text = _GameConstants.score.ToString();
        GameObject.Find("Mistakestext").GetComponent<UnityEngine.UI.Text>().text = _GameConstants.Mistakes.ToString();

        // Thresholds use the score after the bonus: 1–499 one star, 500–699 two, 700 and up three,
        // so a run at 100 ends at 600 with two stars. Stars are only switched on here.
        if (_GameConstants.score > 0 && _GameConstants.score < 500)
        {
            Stars.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (_GameConstants.score >=500 && _GameConstants.score < 700)
        {
            Stars.transform.GetChild(0).gameObject.SetActive(true);
            Stars.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (_GameConstants.score >= 700)
        {
            Stars.transform.GetChild(0).gameObject.SetActive(true);
            Stars.transform.GetChild(1).gameObject.SetActive(true);
            Stars.transform.GetChild(2).gameObject.SetActive(true);
        }

        // Best score per level under "score1" to "score6"; an unset key reads as 0, so any
        // positive first score is saved.
        if (PlayerPrefs.GetInt("level") == 1) 
        {
            if (PlayerPrefs.GetInt("score1") < _GameConstants.score)
            {
                PlayerPrefs.SetInt("score1", _GameConstants.score);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            if (PlayerPrefs.GetInt("score2") < _GameConstants.score)
            {
                PlayerPrefs.SetInt("score2", _GameConstants.score);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 3)
        {
            if (PlayerPrefs.GetInt("score3") < _GameConstants.score)
            {
                PlayerPrefs.SetInt("score3", _GameConstants.score);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {
            if (PlayerPrefs.GetInt("score4") < _GameConstants.score)
            {
                PlayerPrefs.SetInt("score4", _GameConstants.score);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 5)
        {
            if (PlayerPrefs.GetInt("score5") < _GameConstants.score)
            {
                PlayerPrefs.SetInt("score5", _GameConstants.score);
            }
        }
        else if (PlayerPrefs.GetInt("level") == 6)
        {
            if (PlayerPrefs.GetInt("score6") < _GameConstants.score)
            {
                PlayerPrefs.SetInt("score6", _GameConstants.score);
            }
        }
    }
    /// <summary>
    /// Same ending steps as ShowLevelClear, without the bonus, unlock, XP, stars or best-score
    /// saves.
    /// </summary>
    public void ShowLevelFail()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        audio.clip = LevelFail;
        audio.PlayOneShot(LevelFail);
        if (PlayerPrefs.GetInt("VehicleId") == 0)
        {
            GameAudio = vc.v1.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 1)
        {
            GameAudio = vc.v2.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 2)
        {
            GameAudio = vc.v3.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 3)
        {
            GameAudio = vc.v4.GetComponentsInChildren<AudioSource>();
        }
        else if (PlayerPrefs.GetInt("VehicleId") == 4)
        {
            GameAudio = vc.v5.GetComponentsInChildren<AudioSource>();
        }
        foreach (AudioSource a in GameAudio)
        {
            a.Stop();
        }
        Time.timeScale = 0;
        LevelClear.SetActive(false);
        LevelFailed.SetActive(true);
        vc.Beltwarning.SetActive(false);
        vc.IndicatorsWarning.SetActive(false);
        GameObject.Find("timetext").GetComponent<UnityEngine.UI.Text>().text = _GameConstants.ShowTime();
        GameObject.Find("Xptext").GetComponent<UnityEngine.UI.Text>().text = _GameConstants.score.ToString();
        GameObject.Find("Mistakestext").GetComponent<UnityEngine.UI.Text>().text = _GameConstants.Mistakes.ToString();
    }
    /// <summary>
    /// Level 1 loads build index 2 directly, while 2–5 go through OnRestart, which also hides the
    /// panels; after level 6, build index 1 loads and "level" stays 6.
    /// </summary>
    public void OnNextLevel()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("level") == 1)
        {
            PlayerPrefs.SetInt("level", 2);
            Application.LoadLevel(2);
        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            PlayerPrefs.SetInt("level", 3);
            OnRestart();
        }

        else if (PlayerPrefs.GetInt("level") == 3)
        {
            PlayerPrefs.SetInt("level", 4);
            OnRestart();
        }

        else if (PlayerPrefs.GetInt("level") == 4)
        {
            PlayerPrefs.SetInt("level", 5);
            OnRestart();
        }

        else if (PlayerPrefs.GetInt("level") == 5)
        {
            PlayerPrefs.SetInt("level", 6);
            OnRestart();
        }

        else if (PlayerPrefs.GetInt("level") == 6)
        {
            Application.LoadLevel(1);
        }
    }

    }
