/*
 * Each frame, reads the vehicle controller on the same object and updates the dashboard from it.
 * It floors and clamps the controller's speed, shares it through _GameConstants.checkSpeed, writes
 * the speed as MPH or KPH, turns the needle, and shows elapsed time and XP.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeterScript : MonoBehaviour {
	public Text speedText;
	public Text TimeText;
	public Text XpText;
  public Image tachometerNeedle;
  private float speed;
   private EVP.VehicleController carScript;
   private float thisAngle = -150.0f;

	void Start () {
		speed = 0;
		carScript = transform.GetComponent<EVP.VehicleController>();
	}

		void Update() {
		// Speed is floored, then clamped to -16..70. For example, 12.7 gives 12, which is shown as
		// 36 MPH or 48 KPH.
		speed = Mathf.Floor(Mathf.Clamp(carScript.speed, -16, 70));
    _GameConstants.checkSpeed = speed;
     if (carScript.speed >= 0)
     {
       if (PlayerPrefs.GetInt("metric") == 0)
       {
         speedText.text = (speed * 3f).ToString() + " MPH";
       }
       else
       {
         speedText.text = (speed * 4f).ToString() + " KPH";
       }
       thisAngle = Mathf.Clamp(speed, -1, 70);
    }
      else
      {
        // A reverse speed that floors to -1, such as -0.3, is shown as 0.
        if (speed == -1)
        {
          speed = 0;
        }
        if (PlayerPrefs.GetInt("metric") == 0)
        {
          speedText.text = (speed * -3f).ToString() + " MPH";
        }
        else
        {
          speedText.text = (speed * -4f).ToString() + " KPH";
        }
      thisAngle = Mathf.Clamp(speed * -1, 0, 70);
    }

    tachometerNeedle.rectTransform.rotation = Quaternion.Euler(0, 0, (-thisAngle));
		TimeText.text = _GameConstants.ShowTime();
		if (PlayerPrefs.GetInt("free") != 1) {
			XpText.text = _GameConstants.score.ToString()+" XP";
		}
	}

}
