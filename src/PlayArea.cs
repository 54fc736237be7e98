using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Race screen on "MainCamera": the fuel timer, the fuel alert and the boost and gas buttons.
/// </summary>
public class PlayArea : MonoBehaviour {
	public Canvas FuelAlert;
	public Text timer;
	public int timervalue = 150;
	public Button Buster;
	public Button gas123;

	void Start () {
		StartCoroutine("TimerText");
	}

	/// <summary>
	/// Counts the fuel down once a second; at 0 the alert shows and the chosen car's pedals stop.
	/// </summary>
	IEnumerator TimerText () {
		// The chosen car is the one MyCar picks: 0 is the object named "1", up to 6 for "7".
		CarDriver car = GameObject.Find("" + (PlayerPrefs.GetInt("MyCar") + 1)).GetComponent<CarDriver>();
		car.fuelalert = false;
		while (timervalue > 0) {
			timer.text = "" + timervalue;
			yield return new WaitForSeconds(1f);
			timervalue = timervalue - 1;
		}
		timer.text = "" + timervalue;
		FuelAlert.enabled = true;
		car.fuelalert = true;
	}

	/// <summary>
	/// The fuel alert's refill button: a video ad, after which the ad manager refills the fuel.
	/// </summary>
	public void refill () {
		PlayerPrefs.SetInt("Add", 1);
		GoogleMobileAdsDemoScript.Instance.showIV();
	}
}
