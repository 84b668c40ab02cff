/*
 * Shows a button while anything stays in this trigger; pressing the button sets Greens, which
 * starts the light's on-demand cycle.
 */
using UnityEngine;

public class Svet_Button : MonoBehaviour {

	public GameObject ButtonDei;
	
	GameObject Svet;
	
	void Start() 
	{
		Svet = GameObject.FindWithTag("Svetofor");
	}
	
	public void AcviveSvetofor()
	{
		Svet.GetComponent<Svetofor>().Greens = true;
	}
	
	void OnTriggerStay()
	{
	ButtonDei.SetActive(true);
	}
	
	void OnTriggerExit()
	{
	ButtonDei.SetActive(false);
	}
}
