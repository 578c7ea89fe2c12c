/*
 * Drives the main-menu scene, showing one panel at a time, keeping settings and progress in
 * PlayerPrefs and starting gameplay. Awake writes default PlayerPrefs keys and copies the saved XP
 * into _GameConstants.TotalXps; Start then hides every panel except StartGame and hides the locks
 * on levels already unlocked. Update runs every frame: it pushes the tilt slider value into
 * _GameConstants, refreshes the XP and gold labels, and sends the first Escape press to the exit
 * panel. Menu switches panels by name, and OnLevel checks "lastunlock" before loading scene 2 with
 * the chosen level saved under "level".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class _UIManager : MonoBehaviour {

	/// <summary>
	/// Panels switched by Menu; each Menu branch turns on one panel (plus vehicles for the vehicle
	/// screen) and turns off the rest.
	/// </summary>
	public GameObject StartGame;
	public GameObject MenuSelection;
	public GameObject VehicleSelection;
	public GameObject LevelSelection;
	public GameObject Settings;
	public GameObject MoreApps;
	public GameObject Exit;
	public GameObject Loading;
	public GameObject vehicles;
	public Slider Tilt;
	/// <summary>
	/// showStars turns on children 0, 1 and 2 of each LightStars object, so each one needs at least
	/// three children.
	/// </summary>
	public GameObject LightStars1;
	public GameObject LightStars2;
	public GameObject LightStars3;
	public GameObject LightStars4;
	public GameObject LightStars5;
	public GameObject LightStars6;
	/// <summary>
	/// Set in Update by integer division of TotalXps by 1000, so 2500 XP shows as 2 gold.
	/// </summary>
	int coins;
	/// <summary>
	/// Indexed by level minus one: with "lastunlock" at 3, Start hides entries 0, 1 and 2.
	/// </summary>
	public GameObject[] Locks;
	public GameObject UnlockDialogue;
	AudioSource audio;
	/// <summary>
	/// False from Awake until a recognised Menu name runs; after that Escape is ignored for the
	/// rest of this scene, so the exit panel opens at most once from Escape.
	/// </summary>
	bool exitStatus;

	void Awake ()
	{
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		// Needs an object named "Main Camera" with an AudioSource; otherwise the GetComponent call
		// on a null result throws.
		audio = GameObject.Find ("Main Camera").GetComponent<AudioSource> ();
		// Defaults are written only when a key is absent, so saved progress survives: level 1
		// unlocked, language 1, 1000 XP.
		if (!PlayerPrefs.HasKey ("lastunlock"))
			PlayerPrefs.SetInt ("lastunlock", 1);
		if (!PlayerPrefs.HasKey ("language"))
			PlayerPrefs.SetInt ("language", 1);
		if (!PlayerPrefs.HasKey ("XP")) {
			PlayerPrefs.SetInt ("XP", 1000);
		}
		// Time.timeScale carries over between scene loads, so it is reset to normal speed here.
		Time.timeScale = 1;
		// Read after the XP default is written, so a first launch shows 1000.
		_GameConstants.TotalXps = PlayerPrefs.GetInt ("XP");
		exitStatus = false;
	}

	// Use this for initialization
	void Start ()
	{
		vehicles.SetActive (false);
		StartGame.SetActive (true);
		MenuSelection.SetActive (false);
		VehicleSelection.SetActive (false);
		LevelSelection.SetActive (false);
		Settings.SetActive (false);
		MoreApps.SetActive (false);
		Exit.SetActive (false);
		// StartSound is assigned in the inspector.
		audio.clip = StartSound;
		audio.Play ();
		// The loop bound re-reads "lastunlock" on each pass.
		for (int i = 0; i < PlayerPrefs.GetInt ("lastunlock"); i++) {
			Locks [i].SetActive (false);
		}

		MoPubAds.showBanner ();
		MoPubAds.showAd (MoPubAds._interstitialOnStartId);

	}
	public AudioClip StartSound;
	// Update is called once per frame
	void Update ()
	{
		// Copying the slider every frame keeps the global sensitivity in step with it without a
		// change event.
		_GameConstants.TiltSenstivity = Tilt.value;
		coins = _GameConstants.TotalXps / 1000;
		// GameObject.Find returns only active objects, so a label is updated only while its panel
		// is shown, and the null check skips it otherwise.
		if (GameObject.Find ("Xptext") != null)
			GameObject.Find ("Xptext").GetComponent<Text> ().text = _GameConstants.TotalXps.ToString ();
		if (GameObject.Find ("GoldText") != null)
			GameObject.Find ("GoldText").GetComponent<Text> ().text = coins.ToString ();
		if (Input.GetKeyDown (KeyCode.Escape) && !exitStatus) {
			MoPubAds.showAd (MoPubAds._interstitialOnExit);
			Menu ("exit");
		}

	}

	/// <summary>
	/// Called with a name string from UI buttons; names that match no branch change nothing, not
	/// even exitStatus.
	/// </summary>
	public void Menu (string name)
	{
		if (name == "main") {
			exitStatus = true;
			vehicles.SetActive (false);
			StartGame.SetActive (false);
			MenuSelection.SetActive (true);
			VehicleSelection.SetActive (false);
			LevelSelection.SetActive (false);
			Settings.SetActive (false);
			MoreApps.SetActive (false);
			Exit.SetActive (false);
		} else if (name == "exit") {
			exitStatus = true;
			vehicles.SetActive (false);
			StartGame.SetActive (false);
			MenuSelection.SetActive (false);
			VehicleSelection.SetActive (false);
			LevelSelection.SetActive (false);
			Settings.SetActive (false);
			MoreApps.SetActive (false);
			Exit.SetActive (true);
		} else if (name == "settings") {
			exitStatus = true;
			vehicles.SetActive (false);
			StartGame.SetActive (false);
			MenuSelection.SetActive (false);
			VehicleSelection.SetActive (false);
			LevelSelection.SetActive (false);
			Settings.SetActive (true);
			MoreApps.SetActive (false);
			Exit.SetActive (false);
		} else if (name == "details") {
			exitStatus = true;
			vehicles.SetActive (false);
			StartGame.SetActive (false);
			MenuSelection.SetActive (false);
			VehicleSelection.SetActive (false);
			LevelSelection.SetActive (false);
			Settings.SetActive (false);
			MoreApps.SetActive (true);
			Exit.SetActive (false);
		} else if (name == "vehicles") {
			exitStatus = true;
			// The vehicles object is shown only in this branch, together with VehicleSelection.
			vehicles.SetActive (true);
			StartGame.SetActive (false);
			MenuSelection.SetActive (false);
			VehicleSelection.SetActive (true);
			LevelSelection.SetActive (false);
			Settings.SetActive (false);
			MoreApps.SetActive (false);
			Exit.SetActive (false);
		} else if (name == "levels") {
			exitStatus = true;
			// Stars are lit before the panel opens; showStars only turns stars on and never off.
			showStars ();
			vehicles.SetActive (false);
			StartGame.SetActive (false);
			MenuSelection.SetActive (false);
			VehicleSelection.SetActive (false);
			LevelSelection.SetActive (true);
			Settings.SetActive (false);
			MoreApps.SetActive (false);
			Exit.SetActive (false);
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}
	}

	public void OnRestart ()
	{
		// Reloading by build index reruns Awake and Start for this scene.
		Application.LoadLevel (SceneManager.GetActiveScene ().buildIndex);
	}

	public void OnMode (int i)
	{
		// The value is stored unchecked under "free".
		PlayerPrefs.SetInt ("free", i);

	}

	public void Quit ()
	{
		Application.Quit ();
	}

	public void OnOkUnlockDialogue ()
	{
		UnlockDialogue.SetActive (false);
	}

	/// <summary>
	/// "level" is saved before the unlock check, so a locked pick still overwrites it. Level 1
	/// always loads, and level n loads when "lastunlock" is at least n. Every accepted level loads
	/// build index 2, so the saved "level" key is what separates them here. Example: with
	/// "lastunlock" at 3, picking 4 opens UnlockDialogue, and so does 0 or 7.
	/// </summary>
	public void OnLevel (int LevelNum)
	{
		int lastunlock = PlayerPrefs.GetInt ("lastunlock");
		PlayerPrefs.SetInt ("level", LevelNum);
		if (LevelNum == 1) {
			Loading.SetActive (true);
			Debug.Log ("level 1 pressed");
			Application.LoadLevel (2);
		} else if (LevelNum == 2 && lastunlock >= 2) {

			Loading.SetActive (true);
			Application.LoadLevel (2);
		} else if (LevelNum == 3 && lastunlock >= 3) {
			Loading.SetActive (true);
			Application.LoadLevel (2);
		} else if (LevelNum == 4 && lastunlock >= 4) {
			Loading.SetActive (true);
			Application.LoadLevel (2);

		} else if (LevelNum == 5 && lastunlock >= 5) {
			Loading.SetActive (true);
			Application.LoadLevel (2);
		} else if (LevelNum == 6 && lastunlock >= 6) {
			Loading.SetActive (true);
			Application.LoadLevel (2);

		} else {
			// Reached for locked levels and for any number outside 1 to 6.
			UnlockDialogue.SetActive (true);
		}
	}

	public void OnLanguageClick (int lan)
	{
		PlayerPrefs.SetInt ("language", lan);

	}

	/// <summary>
	/// Star rule for keys score1 to score6: a score from 1 to 499 lights one star, 500 to 699 two,
	/// and 700 or more three. A score of 0, or a missing key (GetInt returns 0), lights none.
	/// Example: 650 lights children 0 and 1.
	/// </summary>
	void showStars ()
	{
		if (PlayerPrefs.GetInt ("score1") > 0 && PlayerPrefs.GetInt ("score1") < 500) {
			LightStars1.transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score1") >= 500 && PlayerPrefs.GetInt ("score1") < 700) {
			LightStars1.transform.GetChild (0).gameObject.SetActive (true);
			LightStars1.transform.GetChild (1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score1") >= 700) {
			LightStars1.transform.GetChild (0).gameObject.SetActive (true);
			LightStars1.transform.GetChild (1).gameObject.SetActive (true);
			LightStars1.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("score2") > 0 && PlayerPrefs.GetInt ("score2") < 500) {
			LightStars2.transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score2") >= 500 && PlayerPrefs.GetInt ("score2") < 700) {
			LightStars2.transform.GetChild (0).gameObject.SetActive (true);
			LightStars2.transform.GetChild (1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score2") >= 700) {
			LightStars2.transform.GetChild (0).gameObject.SetActive (true);
			LightStars2.transform.GetChild (1).gameObject.SetActive (true);
			LightStars2.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("score3") > 0 && PlayerPrefs.GetInt ("score3") < 500) {
			LightStars3.transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score3") >= 500 && PlayerPrefs.GetInt ("score3") < 700) {
			LightStars3.transform.GetChild (0).gameObject.SetActive (true);
			LightStars3.transform.GetChild (1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score3") >= 700) {
			LightStars3.transform.GetChild (0).gameObject.SetActive (true);
			LightStars3.transform.GetChild (1).gameObject.SetActive (true);
			LightStars3.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("score4") > 0 && PlayerPrefs.GetInt ("score4") < 500) {
			LightStars4.transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score4") >= 500 && PlayerPrefs.GetInt ("score4") < 700) {
			LightStars4.transform.GetChild (0).gameObject.SetActive (true);
			LightStars4.transform.GetChild (1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score4") >= 700) {
			LightStars4.transform.GetChild (0).gameObject.SetActive (true);
			LightStars4.transform.GetChild (1).gameObject.SetActive (true);
			LightStars4.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("score5") > 0 && PlayerPrefs.GetInt ("score5") < 500) {
			LightStars5.transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score5") >= 500 && PlayerPrefs.GetInt ("score5") < 700) {
			LightStars5.transform.GetChild (0).gameObject.SetActive (true);
			LightStars5.transform.GetChild (1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score5") >= 700) {
			LightStars5.transform.GetChild (0).gameObject.SetActive (true);
			LightStars5.transform.GetChild (1).gameObject.SetActive (true);
			LightStars5.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("score6") > 0 && PlayerPrefs.GetInt ("score6") < 500) {
			LightStars6.transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score6") >= 500 && PlayerPrefs.GetInt ("score6") < 700) {
			LightStars6.transform.GetChild (0).gameObject.SetActive (true);
			LightStars6.transform.GetChild (1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("score6") >= 700) {
			LightStars6.transform.GetChild (0).gameObject.SetActive (true);
			LightStars6.transform.GetChild (1).gameObject.SetActive (true);
			LightStars6.transform.GetChild (2).gameObject.SetActive (true);
		}




	}

	/// <summary>
	/// Both link methods hand a fixed store address to Application.OpenURL, which opens it outside
	/// the game.
	/// </summary>
	public void MoreAppsLink ()
	{
		Application.OpenURL ("https://store.example/apps/dev?id=0000000000000000000");
	}

	public void RateUsLink ()
	{
		Application.OpenURL ("https://store.example/apps/details?id=com.example.city.driving.game&hl=en");
	}
}
