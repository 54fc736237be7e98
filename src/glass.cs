/*
 * Destroys this object when a collider tagged UserCar enters its trigger.
 */
using UnityEngine;

public class glass : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "UserCar") 
		{
			Destroy (gameObject);
		}
	}
}
