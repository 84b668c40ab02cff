/*
 * Spawns a random car prefab at this object's position and rotation, once in Start if Active is
 * set and then each time a frame counter runs out.
 */
using UnityEngine;

public class Spavn : MonoBehaviour {

	public bool Active;
	
	public GameObject[] Car;
	
	public int random;
	
	public float timer;
	public float timerSS;
	
	public bool Xyz;
	
	void Start () {
	if(Active)
	{
	random = Random.Range(0,Car.Length);	
	GameObject car = Instantiate(Car[random]);
	car.transform.position = gameObject.transform.position;
	car.transform.rotation = gameObject.transform.rotation;
	}
	}

	void Update () {		
		// timer drops by one per frame, not per second; with timerSS 120, a car appears every 121
		// frames.
		timer--;
		
		if(timer < 0)
		{
			random = Random.Range(0,Car.Length);	
			GameObject car = Instantiate(Car[random]);
			car.transform.position = gameObject.transform.position;
			car.transform.rotation = gameObject.transform.rotation;

			timer = timerSS;

			// Only cars spawned on the timer get their ray direction from Xyz; the car spawned in
			// Start keeps the direction from its prefab.
			if(Xyz)
			car.GetComponent<CarS>().local = new Vector3(1,0,0);
			else
			car.GetComponent<CarS>().local = new Vector3(-1,0,0);
		}
	}
}
