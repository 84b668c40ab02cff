using UnityEngine;

public class Ride : MonoBehaviour {

	/// <summary>
	/// Marks cars and pedestrians past this line so they stop obeying the light.
	/// </summary>
	void OnTriggerEnter(Collider bullet)
	{
		if(bullet.tag == "Car")
		{
		bullet.gameObject.GetComponent<CarS>().ride = true;
		}

		if(bullet.tag == "People")
		{
		bullet.gameObject.GetComponent<People>().ride = true;
		}
	}
}
