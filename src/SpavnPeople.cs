/*
 * Spawns random pedestrians at a random point and gives each another random point as its goal,
 * once in Start and then each time the frame counter drops below zero.
 */
using UnityEngine;

public class SpavnPeople : MonoBehaviour {

	public GameObject[] people;

	public GameObject[] point;

	public int random;

	public float timer;

	public float timerSS;

	void Start () {

			random = Random.Range(0,people.Length);	

			GameObject man = Instantiate(people[random]);
			
			man.transform.position = point[Random.Range(0, point.Length)].transform.position;

			man.GetComponent<People>().Point = point[Random.Range(0, point.Length)];

	}
	
	void Update () {
		
		timer--;
		
		if(timer < 0)
		{
			random = Random.Range(0,people.Length);	
			GameObject man = Instantiate(people[random]);
			
			man.transform.position = point[Random.Range(0, point.Length)].transform.position;

			// The start and the goal are drawn separately and may be the same point, in which case
			// People removes the pedestrian on its first frame.
			man.GetComponent<People>().Point = point[Random.Range(0, point.Length)];

			timer = timerSS;
		}
	}
}
