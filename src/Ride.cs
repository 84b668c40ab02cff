/*
 * Flags the cars and pedestrians that enter this trigger so they stop heeding the traffic light.
 */
using UnityEngine;

public class Ride : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Car")
		{
		other.gameObject.GetComponent<CarS>().ride = true;
		}

		if(other.tag == "People")
		{
		other.gameObject.GetComponent<People>().ride = true;
		}
	}
}
