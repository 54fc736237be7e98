/*
 * Flies this object along +x at 10 units a second and wraps it from past x 180 back to x -183.
 * When it touches the UserCar, it plays a blast, spawns "exp" and is destroyed.
 */
using UnityEngine;

public class planerun1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.Euler(0,90,0);
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward*10*Time.deltaTime);
		// At 10 units a second, the 363-unit loop takes about 36 seconds.
		if(transform.position.x >180)
		{
			transform.position = new Vector3(-183f, 29.5f, 94.48f);
		}
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="UserCar")
		{
			int effectsound1 = PlayerPrefs.GetInt("sound2");
			if(effectsound1!=1)
			{	
				GameObject soundObject = GameObject.Find("forSound");
				BGSound sound = soundObject.GetComponent<BGSound>();
				sound.blastplay();
			}

			Instantiate(Resources.Load("exp")as GameObject, transform.position,transform.rotation);
			Destroy(gameObject,0.4f);
		}
	}
}
