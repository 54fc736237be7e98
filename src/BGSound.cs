using UnityEngine;

/// <summary>
/// Every sound of the game, on the object named "forSound", kept across level loads. The engine
/// sound plays while IsACCELARATING and effects are on, its pitch rising with CurentSpeed.
/// </summary>
public class BGSound : MonoBehaviour {
	public AudioSource BTSound;
	public AudioSource blast;
	public AudioSource bgSound;
	public AudioSource playAreaSound;
	public AudioSource carEngine;
	public AudioSource carCollision;

	public float CurentSpeed;
	public bool IsACCELARATING;
	public int MAXSPEED = 300;
	private static BGSound instance = null;

	void Awake () {
		// Only the first "forSound" is kept; a copy in a later scene destroys itself.
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	void Update () {
		if (IsACCELARATING && PlayerPrefs.GetInt("sound2") != 1) {
			carEngine.pitch = 1f + CurentSpeed / MAXSPEED;
			if (!carEngine.isPlaying)
				carEngine.Play();
		} else if (carEngine.isPlaying) {
			carEngine.Stop();
		}
	}

	public void BTEffect () {
		BTSound.Play();
	}
	public void blastplay () {
		blast.Play();
	}
	public void bgPlay () {
		bgSound.Play();
	}
	public void bgStop () {
		bgSound.Stop();
	}
	public void playAreaStop () {
		playAreaSound.Stop();
	}
	public void StopCarEngineSound () {
		carEngine.Stop();
	}
	public void CarCollisionPlay () {
		carCollision.Play();
	}
}
