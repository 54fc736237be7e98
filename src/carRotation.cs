using UnityEngine;

/// <summary>
/// Showroom auto-spin of a car or the "circle" turntable about its up axis; the swipe scripts
/// clear rotate while a finger is down.
/// </summary>
public class carRotation : MonoBehaviour {
	public bool rotate = true;
	public float degreesPerSecond = 20f;

	void Update () {
		if (rotate)
			transform.Rotate(0, degreesPerSecond * Time.deltaTime, 0);
	}
}
