/*
 * Runs the main menu: it hides the options canvas, keeps music and effects on or off through
 * PlayerPrefs, and plays a click effect before each button action. Music uses the keys sound1 and
 * soundImage, and effects use sound2 and soundImage1; in each, 1 means off. musicOnOff and
 * soundOnOff flip the saved state. musicOnOff2 and soundOnOff2 only reapply it. Every sound call
 * goes through the BGSound component on the object named "forSound", and the ad and link calls go
 * to the object named "Add".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour {
	/// <summary>
	/// Index 0 is shown while effects are on and index 1 while they are off.
	/// </summary>
	public RawImage[] Sound12;
	/// <summary>
	/// Index 0 is shown while music is on and index 1 while it is off; the Music image shows
	/// MusicON2 or MusicOFF2 to match.
	/// </summary>
	public RawImage[] Music12;
	public RawImage Music;
	public Texture MusicON2;
	public Texture MusicOFF2;
	
	public Canvas Options1;
	
	// Use this for initialization
	void Start () {
		Options1.enabled = false;
		// GetInt returns 0 for a key that was never saved, so 0 marks a first launch; writing 50
		// makes later launches skip this block.
		int fcheck=PlayerPrefs.GetInt("FCheck");
		if(  fcheck == 0)
		{
			// sound1 is still 0 here, so musicOnOff stops the music and saves 1s. The next lines
			// reset sound1 and soundImage to 0, so musicOnOff2 below turns music on.
			musicOnOff();
			PlayerPrefs.SetInt("FCheck",50);
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt("soundImage",0);
		}
		// allSound is only ever written as 1, and only by musicOnOff, so this reapply runs once a
		// toggle has happened, including the first launch above.
		int allsound = PlayerPrefs.GetInt("allSound");
	
		if(allsound==1)
		{
			musicOnOff2();
		}
		int fcheck1 = PlayerPrefs.GetInt("FCheck1");
		
		if(fcheck1 == 0)
		{
			soundOnOff();
			PlayerPrefs.SetInt("FCheck1",50);
			PlayerPrefs.SetInt("sound2",0);
			PlayerPrefs.SetInt("soundImage1",0);
		}
		
		int allsound1 =PlayerPrefs.GetInt("allSound1");
		
		if(allsound1==1)
		{
			soundOnOff2();
		}
		// The coroutine waits half a second before calling the ad object, without blocking Start.
		StartCoroutine("DisplayAds");
	}
	
	IEnumerator DisplayAds ()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject go  = GameObject.Find("Add");
		// If no object named "Add" exists, no ad call is made.
		if(go)
		{
			GoogleMobileAdsDemoScript ads = go.GetComponent<GoogleMobileAdsDemoScript>();
			ads.showB();
		}
	}
	public void play()
	{
		Application.LoadLevel("ChooseCar");
		// Effects count as on for any sound2 value except 1, so a missing key still plays the
		// click.
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	/// <summary>
	/// Flips the music setting. From 0 it stops the music and saves 1; from anything else it plays
	/// the music and saves 0. playAreaStop runs in both branches.
	/// </summary>
	public void musicOnOff()
	{
		int soundCheck = PlayerPrefs.GetInt("sound1");

		if(soundCheck==0)
		{
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.bgStop();
			sound.playAreaStop();
			Music12[0].enabled = false;
			Music12[1].enabled = true;
			Music.texture = MusicOFF2;
			
			PlayerPrefs.SetInt("sound1",1);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt("soundImage",1);
		}
		else
		{
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			
			sound.bgPlay();
			sound.playAreaStop();
			Music12[0].enabled = true;
			Music12[1].enabled = false;
			Music.texture = MusicON2;
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt("soundImage",0);
			
		}
	}
	/// <summary>
	/// Reapplies saved music without writing PlayerPrefs; any soundImage value except 1 turns music
	/// on.
	/// </summary>
	public void musicOnOff2()
	{
		int soundCheck = PlayerPrefs.GetInt("soundImage");

		if(soundCheck!=1)
		{
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			Music12[0].enabled = true;
			Music12[1].enabled = false;
			Music.texture = MusicON2;
			sound.bgPlay();
			sound.playAreaStop();
		}
		else 
		{
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			Music12[0].enabled = false;
			Music12[1].enabled = true;
			Music.texture = MusicOFF2;
			sound.bgStop();
			sound.playAreaStop();
		}
	}
	/// <summary>
	/// Flips the effects setting the same way musicOnOff flips music; the engine sound is stopped
	/// in both branches.
	/// </summary>
	public void soundOnOff()
	{
		int soundCheck = PlayerPrefs.GetInt("sound2");
			if(soundCheck==0)
			{
				GameObject soundObject = GameObject.Find("forSound");
				BGSound sound = soundObject.GetComponent<BGSound>();
				sound.StopCarEngineSound();
				Sound12[0].enabled = false;
				Sound12[1].enabled = true;
				
				PlayerPrefs.SetInt("sound2",1);
				PlayerPrefs.SetInt("allSound1",1);
				PlayerPrefs.SetInt("soundImage1",1);
			}
			else
			{
				GameObject soundObject = GameObject.Find("forSound");
				BGSound sound = soundObject.GetComponent<BGSound>();
				sound.StopCarEngineSound();
				Sound12[0].enabled = true;
				Sound12[1].enabled = false;
				
				PlayerPrefs.SetInt("sound2",0);
				PlayerPrefs.SetInt("allSound1",1);
				PlayerPrefs.SetInt("soundImage1",0);
			}
	}
	/// <summary>
	/// Reapplies saved effects without writing PlayerPrefs; any soundImage1 value except 1 shows
	/// the on image.
	/// </summary>
	public void soundOnOff2()
	{
		int soundCheck = PlayerPrefs.GetInt("soundImage1");

		if(soundCheck!=1)
		{
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();			
			sound.StopCarEngineSound();
			Sound12[0].enabled = true;
			Sound12[1].enabled = false;
		}
		else 
		{
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.StopCarEngineSound();
			Sound12[0].enabled = false;
			Sound12[1].enabled = true;
		}
	}
	public void RateClick()
	{
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}

		// This call looks up the "Add" object with no presence check, unlike DisplayAds.
		GameObject adsObject = GameObject.Find("Add");
		GoogleMobileAdsDemoScript ads = adsObject.GetComponent<GoogleMobileAdsDemoScript>();
		ads.RateUsLink();
	}
	/// <summary>
	/// Only plays the click effect.
	/// </summary>
	public void gamecenter()
	{
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	public void moregames()
	{
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}

		
		GameObject adsObject = GameObject.Find("Add");
		GoogleMobileAdsDemoScript ads = adsObject.GetComponent<GoogleMobileAdsDemoScript>();
		ads.MoreGamesLink();
	}
	public void options()
	{
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}
		// back() hides this canvas again.
		Options1.enabled = true;
	}
	public void back()
	{
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}
		Options1.enabled = false;
	}
	public void restore()
	{
		int effectsound1 = PlayerPrefs.GetInt("sound2");
		if(effectsound1!=1)
		{	
			GameObject soundObject = GameObject.Find("forSound");
			BGSound sound = soundObject.GetComponent<BGSound>();
			sound.BTEffect();
		}
		// Sets music and effects, and both display flags, to on before reapplying them.
		PlayerPrefs.SetInt("sound2",0);
		PlayerPrefs.SetInt("sound1",0);
		PlayerPrefs.SetInt("soundImage1",0);
		PlayerPrefs.SetInt("soundImage",0);
		// With both image flags now 0, these calls show the on images and start the music.
		soundOnOff2();
		musicOnOff2();
	}
	public void POLLLLY()
	{
		Application.OpenURL("http://publisher.example/privacy_policy.php");
	}
}
