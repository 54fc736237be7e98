/*
 * Flies this object along +x at 10 units a second and wraps it from past x 160 back to x -164.
 * When it touches the UserCar, it plays a blast, spawns "exp" and is destroyed.
 */
using UnityEngine;

public class planerun2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.Euler(0,90,0);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward*10*Time.deltaTime);
		// At 10 units a second, the 324-unit loop takes about 32 seconds.
		if(transform.position.x >160)
		{
			transform.position = new Vector3(-164f, 47.23f, -66.61f);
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
