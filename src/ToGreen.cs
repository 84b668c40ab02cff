/*
 * Adds one to the level's To_green_count the first time the player enters this trigger while the
 * light's Reg is true.
 */
using UnityEngine;

public class ToGreen : MonoBehaviour {

	GameObject Boss;
	GameObject _Svetofor;
	bool active = true;

	void Start () {
		Boss = GameObject.FindWithTag("Boss");
		_Svetofor = GameObject.FindWithTag("Svetofor");
	}

	void OnTriggerEnter(Collider other)
	{
		if(active)
		{
			if(other.tag == "Player" && _Svetofor.GetComponent<Svetofor>().Reg)
			{
				Boss.GetComponent<Level>().To_green_count++;
				active = false;
			}
		}
	}
}
