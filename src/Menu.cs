/*
 * Menu buttons: Starts swaps the start panel for the level panel, back swaps them back, and Exits
 * quits the app.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public GameObject Level;
	public GameObject startic;

	public void Starts()
	{
		Level.SetActive(true);
		startic.SetActive(false);
	}
	public void back()
	{
		Level.SetActive(false);
		startic.SetActive(true);
	}
	public void Exits()
	{
		Application.Quit();
	}
	void Start () {

	}

	void Update () {
	
	}
}
