/*
 * Removes any object tagged People that enters this trigger.
 */
using UnityEngine;

public class DestroyPeople : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "People")
		{
			Destroy(other.gameObject);
		}
	}
}
