/*
 * Runs one driving session: it takes the level and vehicle choices from PlayerPrefs, moves all
 * five vehicles to that level's start, activates one of them, and wires the camera and the shared
 * VehicleStandardInput to it. UI button handlers pass throttle, brake and steering on to that
 * input script. Other handlers toggle indicators, hazard lights, beams and the seat belt.
 * Self-restarting coroutines blink the lights and, outside free mode, score blinker use every few
 * seconds from the steer angle stored in _GameConstants. Score, mistake count, health and steer
 * angle all live in the static _GameConstants.
 */
using UnityEngine;
using System.Collections;
using EVP;
using UnityEngine.UI;

public class _VehicleController : MonoBehaviour {

	/// <summary>
	/// Only one of v1..v5 is left active, picked by VehicleId 0..4 in Awake.
	/// </summary>
	public GameObject v1;
	public GameObject v2;
	public GameObject v3;
	public GameObject v4;
	public GameObject v5;
	/// <summary>
	/// Found by name in Awake, then hidden in Start. They are the lights on the vehicle, while the
	/// public On/Off objects below are the dashboard icons.
	/// </summary>
	GameObject LeftIndicators;
	GameObject RightIndicators;
	GameObject HighBeam;
	GameObject LowBeam;
	VehicleStandardInput InputScript;
	/// <summary>
	/// leftind, rightind and warning are kept mutually exclusive by the indicator and hazard
	/// handlers. FalseIndicators reads leftind and rightind to score turns.
	/// </summary>
	bool leftind;
	bool rightind;
	bool SeatBelt;
	bool warning;
	/// <summary>
	/// High and Low are never true together, because each beam handler only switches on when both
	/// are false.
	/// </summary>
	bool High;
	bool Low;
	public GameObject Belt;
	public GameObject BeltOk;
	public GameObject Beltwarning;
	public GameObject IndicatorsWarning;
	public GameObject HighOn;
	public GameObject HighOff;
	public GameObject LeftOn;
	public GameObject LeftOff;
	public GameObject RightOn;
	public GameObject RightOff;
	public GameObject WarningOn;
	public GameObject WarningOff;
	public GameObject LowOn;
	public GameObject LowOff;
	public GameObject startButton;
	public GameObject stopButton;
	/// <summary>
	/// True once the one-time -100 seat-belt penalty has been applied, so later throttle presses
	/// only repeat the message.
	/// </summary>
	bool BeltScore;
	// Use this for initialization

	void Awake(){
		// Reset so FalseIndicators does not score a steer angle left in the static field by an
		// earlier session.
		StopAllCoroutines ();
		BeltScore = false;
		_GameConstants.turn = 0;
		InputScript = GameObject.Find ("MainController").GetComponent<VehicleStandardInput> ();
		// For levels 1 to 6, all five vehicles get the same start position, since only the chosen
		// one stays active. Level 3 also turns them -90 degrees about Y. Any other level value
		// leaves them where they are in the scene.
		if(PlayerPrefs.GetInt("level") == 1){
			v1.transform.position = new Vector3 (-169.47f,-4.54f, -108f);
			v2.transform.position = new Vector3 (-169.47f,-4.54f, -108f);
			v3.transform.position = new Vector3 (-169.47f,-4.54f, -108f);
			v4.transform.position = new Vector3 (-169.47f,-4.54f, -108f);
			v5.transform.position = new Vector3 (-169.47f,-4.54f, -108f);
		} else if(PlayerPrefs.GetInt("level") == 2){
			v1.transform.position = new Vector3 (-1216.9f,-3.8f, 92.58496f);
			v2.transform.position = new Vector3 (-1216.9f,-3.8f, 92.58496f);
			v3.transform.position = new Vector3 (-1216.9f,-3.8f, 92.58496f);
			v4.transform.position = new Vector3 (-1216.9f,-3.8f, 92.58496f);
			v5.transform.position = new Vector3 (-1216.9f,-3.8f, 92.58496f);
		} else if(PlayerPrefs.GetInt("level") == 3){
			v1.transform.position = new Vector3 (-760.7f,-4.1f, 741.3f);
			v1.transform.eulerAngles = new Vector3 (0f,-90f,0f);
			v2.transform.position = new Vector3 (-760.7f,-4.1f, 741.3f);
			v2.transform.eulerAngles = new Vector3 (0f,-90f,0f);
			v3.transform.position = new Vector3 (-760.7f,-4.1f, 741.3f);
			v3.transform.eulerAngles = new Vector3 (0f,-90f,0f);
			v4.transform.position = new Vector3 (-760.7f,-4.1f, 741.3f);
			v4.transform.eulerAngles = new Vector3 (0f,-90f,0f);
			v5.transform.position = new Vector3 (-760.7f,-4.1f, 741.3f);
			v5.transform.eulerAngles = new Vector3 (0f,-90f,0f);

		} else if(PlayerPrefs.GetInt("level") == 4){
			v1.transform.position = new Vector3 (-441.05f,-3.12f, 234.4f);
			v2.transform.position = new Vector3 (-441.05f,-3.12f, 234.4f);
			v3.transform.position = new Vector3 (-441.05f,-3.12f, 234.4f);
			v4.transform.position = new Vector3 (-441.05f,-3.12f, 234.4f);
			v5.transform.position = new Vector3 (-441.05f,-3.12f, 234.4f);
		} else if(PlayerPrefs.GetInt("level") == 5){
			v1.transform.position = new Vector3 (-265.4f,-3.1f, -894.6f);
			v2.transform.position = new Vector3 (-265.4f,-3.1f, -894.6f);
			v3.transform.position = new Vector3 (-265.4f,-3.1f, -894.6f);
			v4.transform.position = new Vector3 (-265.4f,-3.1f, -894.6f);
			v5.transform.position = new Vector3 (-265.4f,-3.1f, -894.6f);
		} else if(PlayerPrefs.GetInt("level") == 6){
			v1.transform.position = new Vector3 (-431.82f,-3f, -493.8f);
			v2.transform.position = new Vector3 (-431.82f,-3f, -493.8f);
			v3.transform.position = new Vector3 (-431.82f,-3f, -493.8f);
			v4.transform.position = new Vector3 (-431.82f,-3f, -493.8f);
			v5.transform.position = new Vector3 (-431.82f,-3f, -493.8f);
		}

		// For a VehicleId outside 0..4, no vehicle is switched and InputScript.target is not
		// assigned here.
		if (PlayerPrefs.GetInt ("VehicleId") == 0) {
			GameObject.Find ("Main Camera").GetComponent<VehicleCameraController> ().target = v1.gameObject.transform;
			v1.SetActive (true);
			v2.SetActive (false);
			v3.SetActive (false);
			v4.SetActive (false);
			v5.SetActive (false);
			InputScript.target = v1.GetComponent<VehicleController>();
		} else if (PlayerPrefs.GetInt ("VehicleId") == 1) {
			GameObject.Find ("Main Camera").GetComponent<VehicleCameraController> ().target = v2.gameObject.transform;
			v1.SetActive (false);
			v2.SetActive (true);
			v3.SetActive (false);
			v4.SetActive (false);
			v5.SetActive (false);
			InputScript.target = v2.GetComponent<VehicleController>();

		} else if (PlayerPrefs.GetInt ("VehicleId") == 2) {
			GameObject.Find ("Main Camera").GetComponent<VehicleCameraController> ().target = v3.gameObject.transform;
			v1.SetActive (false);
			v2.SetActive (false);
			v3.SetActive (true);
			v4.SetActive (false);
			v5.SetActive (false);
			InputScript.target = v3.GetComponent<VehicleController>();

		} else if (PlayerPrefs.GetInt ("VehicleId") == 3) {
			GameObject.Find ("Main Camera").GetComponent<VehicleCameraController> ().target = v4.gameObject.transform;
			v1.SetActive (false);
			v2.SetActive (false);
			v3.SetActive (false);
			v4.SetActive (true);
			v5.SetActive (false);
			InputScript.target = v4.GetComponent<VehicleController>();

		} else if (PlayerPrefs.GetInt ("VehicleId") == 4) {
			GameObject.Find ("Main Camera").GetComponent<VehicleCameraController> ().target = v5.gameObject.transform;
			v1.SetActive (false);
			v2.SetActive (false);
			v3.SetActive (false);
			v4.SetActive (false);
			v5.SetActive (true);
			InputScript.target = v5.GetComponent<VehicleController>();
		}
		// Mode 0 and simple hide the LF-tagged object. Simple and touch hide the Steer-tagged
		// object, and touch shows LF.
		if (PlayerPrefs.GetInt ("mode") == 0) {
			GameObject.FindGameObjectWithTag ("LF").SetActive (false);

		} else if (PlayerPrefs.GetInt ("mode") == (int)ControlMode.simple) {
			GameObject.FindGameObjectWithTag ("LF").SetActive (false);

			GameObject.FindGameObjectWithTag ("Steer").SetActive (false);

		} else if (PlayerPrefs.GetInt ("mode") == (int)ControlMode.touch) {
			GameObject.FindGameObjectWithTag ("LF").SetActive (true);

			GameObject.FindGameObjectWithTag ("Steer").SetActive (false);

		}
		// These lookups must come before Start deactivates the objects, because GameObject.Find
		// only returns active objects.
		LeftIndicators = GameObject.Find ("LeftIndicators");
		RightIndicators = GameObject.Find ("RightIndicators");
		HighBeam = GameObject.Find ("High");
		LowBeam = GameObject.Find ("Low");
	}
	void Start () {
		HighBeam.SetActive (false);
		LowBeam.SetActive (false);
		LeftIndicators.SetActive (false);
		RightIndicators.SetActive (false);
		leftind = false;
		rightind = false;
		SeatBelt = false;
		warning = false;
		High = false;
		Low = false;
		// Free mode (free == 1) skips blinker scoring entirely. Otherwise the loop runs for the
		// whole session.
		if(PlayerPrefs.GetInt("free") != 1)
		StartCoroutine ("FalseIndicators");
	}
	
	// Update is called once per frame
	void Update () {
		// Health is 100 minus the target's damage. For example, damage 35 gives 65.
		_GameConstants.heatlh = 100 - InputScript.target.damage;
		_GameConstants.turn = InputScript.target.steerAngle;
		// In simple mode, steering comes from device tilt, clamped to [-1, 1]. If TiltSenstivity
		// were 2, a tilt x of 0.3 gives 0.6 and 0.8 gives 1.6, clamped to 1.
		if (PlayerPrefs.GetInt ("mode") == (int)ControlMode.simple)
			InputScript.target.steerInput = Mathf.Clamp (Input.acceleration.x * _GameConstants.TiltSenstivity, -1, 1);
	}
	public void OnAccelDown(){
		// This brace-less if covers only the seat-belt block. Throttle1 below runs on every press,
		// in any mode.
		if(PlayerPrefs.GetInt("free") != 1)
		if (SeatBelt == false) {
			// The first unbelted press costs 100 score and one mistake. Later presses only show
			// the reminder, and each one restarts the 2-second BeltWarn display.
			if (BeltScore == false) {
				if (PlayerPrefs.GetInt ("language") == 1) {
					Beltwarning.GetComponent<Text> ().text = "You don't use Seat Belt -100 XP. Press button to wear.";
				} else {
					Beltwarning.GetComponent<Text> ().text = "你不使用安全带，分数-100。按下按钮来穿。";
				}
				_GameConstants.score -= 100;
				_GameConstants.Mistakes++;
				BeltScore = true;
			} else {
				if (PlayerPrefs.GetInt ("language") == 1) {
					Beltwarning.GetComponent<Text> ().text = "You don't use Seat Belt. Press button to wear.";
				} else {
					Beltwarning.GetComponent<Text> ().text = "你不使用安全带。按下按钮来穿。";
				}
			}
			StartCoroutine ("BeltWarn");
		}
			
		InputScript.Throttle1();

		
		
	}
	public void OnAccelUp(){
		InputScript.Throttle(0f);
	}
	public void OnToggleClick(){
		InputScript.OnToggleClick ();
	}
	public void Handbrake(float val){
		InputScript.HandBrake (val);
	}
	public void breakDown(float val){
		InputScript.BrakeDown (val);
	}
	public void OnRightDown(){
		InputScript.OnRightDown ();
	}
	public void OnRightUp(){
		InputScript.OnRightUp ();
	}
	public void OnleftDown(){
		InputScript.OnleftDown ();
	}
	public void OnleftUp(){
		InputScript.OnleftUp ();
	}
	/// <summary>
	/// Blinks the left lamp 0.5 s on and 0.5 s off, then restarts itself by name. That lets
	/// StopCoroutine("LeftIndi") end the loop. While the hazard is on, the dashboard arrow is not
	/// lit in the on half.
	/// </summary>
	IEnumerator LeftIndi(){
		LeftIndicators.SetActive (true);
		if (warning == false) {
			LeftOn.SetActive (true);
			LeftOff.SetActive (false);
		}
		yield return new WaitForSeconds (0.5f);
		LeftIndicators.SetActive (false);
		LeftOff.SetActive (true);
		LeftOn.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("LeftIndi");
	}
	/// <summary>
	/// Right-side counterpart of LeftIndi, with the same 1-second cycle and the same hazard rule.
	/// </summary>
	IEnumerator RightIndi(){
		RightIndicators.SetActive (true);
		if (warning == false) {
			RightOn.SetActive (true);
			RightOff.SetActive (false);
		}
		yield return new WaitForSeconds (0.5f);
		RightOn.SetActive (false);
		RightOff.SetActive (true);
		RightIndicators.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("RightIndi");
	}
	/// <summary>
	/// Samples _GameConstants.turn (the target's steer angle) once per cycle. At 10 or more, the
	/// right indicator must be on; at -10 or less, the left. For example, a turn of 15 with
	/// rightind false gives -30 score and one mistake, while rightind true gives +30. Between -10
	/// and 10, nothing is shown or scored. Each cycle lasts about 4 s: the message shows for 3 s,
	/// then there is a 1 s gap.
	/// </summary>
	IEnumerator FalseIndicators(){
		if (_GameConstants.turn >= 10f) {
			if (rightind == false) {
				if (PlayerPrefs.GetInt ("language") == 1) {
					IndicatorsWarning.GetComponent<Text> ().text = "Wrong Blinker useage -30 XP";
				} else {
					IndicatorsWarning.GetComponent<Text> ().text = "未正确使用转向灯 -30";
				}
				IndicatorsWarning.SetActive (true);
				_GameConstants.Mistakes++;
				_GameConstants.score -= 30;
			} else {
				if (PlayerPrefs.GetInt ("language") == 1) {
					IndicatorsWarning.GetComponent<Text> ().text = "Good Blinker useage +30 XP";
				} else {
					IndicatorsWarning.GetComponent<Text> ().text = "正确使用转向灯 +30";
				}
				IndicatorsWarning.SetActive (true);
				_GameConstants.score += 30;
			}
		} else if (_GameConstants.turn <= -10f) {
			if (leftind == false) {
				if (PlayerPrefs.GetInt ("language") == 1) {
					IndicatorsWarning.GetComponent<Text> ().text = "Wrong Blinker useage -30 XP";
				} else {
					IndicatorsWarning.GetComponent<Text> ().text = "未正确使用转向灯 -30";
				}
				IndicatorsWarning.SetActive (true);
				_GameConstants.Mistakes++;
				_GameConstants.score -= 30;
			} else {
				if (PlayerPrefs.GetInt ("language") == 1) {
					IndicatorsWarning.GetComponent<Text> ().text = "Good Blinker useage +30 XP";
				} else {
					IndicatorsWarning.GetComponent<Text> ().text = "正确使用转向灯 +30";
				}
				IndicatorsWarning.SetActive (true);
				_GameConstants.score += 30;
			}
		}
		yield return new WaitForSeconds(3f);
		IndicatorsWarning.SetActive (false);
		yield return new WaitForSeconds(1f);
		StartCoroutine ("FalseIndicators");
	}
	/// <summary>
	/// Shows the belt message for 2 seconds. Overlapping runs can hide it early.
	/// </summary>
	IEnumerator BeltWarn(){
		Beltwarning.SetActive (true);
		yield return new WaitForSeconds (2f);
		Beltwarning.SetActive (false);
	}
	/// <summary>
	/// First cancels the hazard and the right indicator, so only one blink mode runs. Then it
	/// toggles the left indicator.
	/// </summary>
	public void OnLeftIndicator(){
		StopCoroutine ("Warning");
		StopCoroutine ("RightIndi");
		rightind = false;
		warning = false;
		WarningOn.SetActive (false);
		WarningOff.SetActive (true);
		RightIndicators.SetActive (false);
		RightOff.SetActive (true);
		RightOn.SetActive (false);
		if (leftind == false) {
			leftind = true;
			// Stopping before starting keeps a single LeftIndi loop, rather than two overlapping
			// ones.
			StopCoroutine ("LeftIndi");
			StartCoroutine ("LeftIndi");
		} else if (leftind == true) {
			StopCoroutine ("LeftIndi");
			leftind = false;
			LeftOff.SetActive (true);
			LeftOn.SetActive (false);
			RightIndicators.SetActive (false);
			LeftIndicators.SetActive (false);
		}
	}
	/// <summary>
	/// Mirror of OnLeftIndicator: it cancels the hazard and the left indicator, then toggles the
	/// right one.
	/// </summary>
	public void OnRightIndicator(){
		StopCoroutine ("Warning");
		StopCoroutine ("LeftIndi");
		leftind = false;
		warning = false;
		WarningOn.SetActive (false);
		WarningOff.SetActive (true);
		LeftIndicators.SetActive (false);
		LeftOff.SetActive (true);
		LeftOn.SetActive (false);
		if (rightind == false) {
			rightind = true;
			StopCoroutine ("RightIndi");
			StartCoroutine ("RightIndi");
		} else if (rightind == true) {
			StopCoroutine ("RightIndi");
			rightind = false;
			RightOff.SetActive (true);
			RightOn.SetActive (false);
			RightIndicators.SetActive (false);
			LeftIndicators.SetActive (false);
		}
	}
	/// <summary>
	/// The belt can only be fastened, never unfastened. The +100 reward applies outside free mode
	/// and is not tied to whether the -100 penalty was already taken.
	/// </summary>
	public void OnSeatBeltClick(){
		if (SeatBelt == false) {
			SeatBelt = true;
			if (PlayerPrefs.GetInt ("free") != 1) {

				if (PlayerPrefs.GetInt ("language") == 1) {
					Beltwarning.GetComponent<Text> ().text = "Seatbelt used +100 XP";
				} else {
					Beltwarning.GetComponent<Text> ().text = "好安全带使用，分数 +100";
				}
				StartCoroutine ("BeltWarn");
				_GameConstants.score += 100;
			}
			Belt.SetActive (false);
			BeltOk.SetActive (true);
		}
	}
	public void OnWarningClick(){
		// The hazard can only start while neither indicator is on. If an indicator is on, a press
		// with warning false does nothing.
		if (warning == false && leftind == false && rightind == false) {
			warning = true;
			WarningOn.SetActive (true);
			WarningOff.SetActive (false);
			
			// With warning already true, both blink loops run without lighting the arrow icons.
			// The Warning loop blinks the hazard icon instead.
			StartCoroutine ("Warning");
			StopCoroutine ("RightIndi");
			StopCoroutine ("LeftIndi");
			StartCoroutine ("LeftIndi");
			StartCoroutine ("RightIndi");


		} else if (warning == true) {
			// Turns off the hazard together with both indicator flags, loops and icons.
			warning = false;
			leftind = false;
			rightind = false;
			RightOn.SetActive (false);
			LeftOn.SetActive (false);
			WarningOn.SetActive (false);
			
			LeftOff.SetActive (true);
			RightOff.SetActive (true);
			WarningOff.SetActive (true);
			RightIndicators.SetActive (false);
			LeftIndicators.SetActive (false);
			StopCoroutine ("RightIndi");
			StopCoroutine ("LeftIndi");
			StopCoroutine ("Warning");
		}
	}
	/// <summary>
	/// Blinks the hazard icon 0.5 s on and 0.5 s off, restarting itself by name so it can be
	/// stopped with StopCoroutine("Warning").
	/// </summary>
	IEnumerator Warning(){
		
		
		WarningOn.SetActive (true);
		WarningOff.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		
		WarningOn.SetActive (false);
		WarningOff.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("Warning");

	}
	/// <summary>
	/// Only swaps which engine button is shown. Nothing here changes the vehicle.
	/// </summary>
	public void OnEngineStart(){
		stopButton.SetActive (true);
		startButton.SetActive (false);
	}
	public void OnEngineStop(){
		stopButton.SetActive (false);
		startButton.SetActive (true);
	}
	public void OnHighBeam(){
		// Pressing this while the low beam is on only sets High to false, so the low beam stays on
		// and the high beam stays off.
		if (High == false && Low == false) {
			High = true;
			HighBeam.SetActive (true);
			HighOn.SetActive (true);
		} else {
			High = false;
			HighBeam.SetActive (false);
			HighOn.SetActive (false);
		}
	}
	/// <summary>
	/// Same rule as OnHighBeam, with the roles of the two beams swapped.
	/// </summary>
	public void OnLowBeam(){
		if (Low == false && High == false) {
			Low = true;
			LowBeam.SetActive (true);
			LowOn.SetActive (true);
		} else {
			Low = false;
			LowBeam.SetActive (false);
			LowOn.SetActive (false);
		}
	}
	public void ResetVehicle(){		
		// Repair is called first, then the reset, both on the vehicle chosen in Awake.
		InputScript.target.Repair();
		InputScript.target.ResetVehicle();
	}
}
