/*
 * Holds game-wide static state that other scripts read and write. Start resets score, mistakes and
 * health and sets the objective texts, and each physics step copies Time.time into time for
 * ShowTime.
 */
using UnityEngine;


public class _GameConstants : MonoBehaviour {
	public static float time;
	public static int Mistakes;
	public static int score;
	public static float turn;
	public static float TiltSenstivity;
	public static float checkSpeed;
	public static int TotalXps;
  public static string ObjectiveText1;
  public static string ObjectiveText2;
  public static float heatlh;
  void Start () {
		score = 0;
		Mistakes = 0;
		heatlh = 100;
     ObjectiveText1 = "You have to use seat belt everytime before Start Game and Always use indicators whenever you want to turn your vehicle.";
     ObjectiveText2 = "你必须在每次开车前系好安全带，并且转弯变道的时候都要用灯光指示。";
  }
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		time = Time.time;
	}

 public static string ShowTime(){
   // Formats the time as minutes:seconds without zero padding; for example, 125.4 seconds gives
   // "2:5".
   return Mathf.Floor(time/60).ToString() + ":" +  Mathf.Floor(time%60).ToString();
 }
}
