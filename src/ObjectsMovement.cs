using UnityEngine;
using System.Collections;

public class ObjectsMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		//animation started in start
		StartCoroutine("ReplayAnimation");	// call coroutine
	}
	
	/// <summary>
	/// Replays the default animation every 10 seconds. A clip longer than that restarts before it
	/// ends.
	/// </summary>
	IEnumerator ReplayAnimation() {
		while (true) {
			gameObject.GetComponent<Animation>().Play();	//	play animation, then wait 10 sec
			yield return new WaitForSeconds(10.0f);
		}
		
	}
}
