/*
 * When a car hits the player, this turns off first-person control, shows the death screen and
 * hides the pause button.
 */
using UnityEngine;

public class Dead : MonoBehaviour {

	public GameObject dead;
	public GameObject pauzeButton;
	void Start () {
	
	}

	void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "Car") {
						gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
						dead.SetActive (true);
			pauzeButton.SetActive(false);
				}
	}

	void Update () {
	
	}
}
