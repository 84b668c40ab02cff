/*
 * Shows a level's saved stars and its lock cross on the menu, and loads build index Nomer when
 * clicked while unlocked.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public int Nomer;

	public string nameLevelLoad;

	public GameObject krest;

	public bool Looc;
	GameObject bos;

	public GameObject[] stars;

	public int openInt;

	public int points;

	public void LevelLoading()
	{
		if(!Looc)
		Application.LoadLevel(Nomer);
	}
		
	void Start () {
		bos = GameObject.FindWithTag("Glav");
	}

	void Update () {
		if(PlayerPrefs.HasKey(nameLevelLoad))
		{
			// points only goes up from the saved value, and is reset to 0 only when the key is
			// missing.
			if(PlayerPrefs.GetInt(nameLevelLoad) > points)
			{
				points = PlayerPrefs.GetInt(nameLevelLoad);
			}
		}
		else points = 0;
		// stars needs at least four entries; case 0 hides only stars[0], and values above 3 change
		// nothing.
		switch (points) {
			case 0: 			
			stars[0].SetActive(false);
			break;
			case 1:
			stars[0].SetActive(true);
			stars[1].SetActive(true);
			stars[2].SetActive(false);
			stars[3].SetActive(false);
			break;
			case 2:
			stars[0].SetActive(true);
			stars[1].SetActive(true);
			stars[2].SetActive(true);
			stars[3].SetActive(false);
			break;
			case 3:
			stars[0].SetActive(true);
			stars[1].SetActive(true);
			stars[2].SetActive(true);
			stars[3].SetActive(true);
			break;

		}
			 // Unlocks once the summed points reach openInt: for example, 2 and 3 points give 5,
			 // which opens a button whose openInt is 4.
			 if(bos.GetComponent<Count>().goggles >= openInt)
					{
						Looc = false;
					}

		if(Looc) krest.SetActive(true);
		else krest.SetActive(false);
	}
}
