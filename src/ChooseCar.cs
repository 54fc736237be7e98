/*
 * Button handlers that play a click effect through the BGSound component on the "forSound" object,
 * unless the "sound2" preference is 1, then load the Splash or ChooseLevel scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
  public void back() {
  // GetInt returns 0 for an unset key, so the effect plays by default.
  int SoundSet = PlayerPrefs.GetInt("sound2");
  if(SoundSet!=1)
  {
        GameObject SoundAllView=GameObject.Find ("forSound");
        BGSound SoundAll = SoundAllView.GetComponent<BGSound>();
        SoundAll.BTEffect();
  }
        Application.LoadLevel("Splash");
    }

  public void letsgo() {
  int SoundSet = PlayerPrefs.GetInt("sound2");
  if(SoundSet!=1)
  {
        GameObject SoundAllView=GameObject.Find ("forSound");
        BGSound SoundAll = SoundAllView.GetComponent<BGSound>();
        SoundAll.BTEffect();
  }
        Application.LoadLevel("ChooseLevel");
    }


}
