/*
 * Adds one to the level's Walc_to_zebra_count the first time the player enters this trigger.
 */
using UnityEngine;

public class Zebra : MonoBehaviour {

	GameObject Boss;
	bool active = true;
	void Start () {
	Boss = GameObject.FindWithTag("Boss");
	}

	void OnTriggerEnter(Collider other)
	{
		if(active)
		{
			if(other.tag == "Player")
			{
				Boss.GetComponent<Level>().Walc_to_zebra_count++;
				active = false;
			}
		}
	}
}
