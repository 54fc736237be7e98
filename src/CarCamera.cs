using UnityEngine;

/// <summary>
/// Chase camera on "MainCamera": stays height above and distance behind the target car, facing
/// the way it faces.
/// </summary>
public class CarCamera : MonoBehaviour {
	public Transform target;
	public float height = 2f;
	public float distance = 6f;

	void LateUpdate () {
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.rotation = target.rotation;
	}
}
