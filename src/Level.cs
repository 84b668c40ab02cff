/*
 * Runs one level. It keeps the player frozen until ButtonStart, handles pause, restart and scene
 * changes, and grades the run every frame. Trigger scripts on the crossing raise the two counters,
 * and once a counter reaches its Active threshold the matching flag stays true. count is how many
 * of To_green, Not_Run and Walc_to_zebra are true, and it picks the error panels and stars that
 * are shown. Further and Menu save count under Namelevel in PlayerPrefs, and LevelButton reads
 * that key.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public int To_green_count;

	public int Walc_to_zebra_count;

	[Space(10)]

	public string Namelevel;

	public int To_green_Active;

	public int Walc_to_zebra_Active;
	GameObject player;

	public int nube;

	bool _pauseActive;

	bool To_green, Walc_to_zebra;
	bool Not_Run = true;
	[Space(10)]

	private int count;

	public GameObject Otlicno;
	public GameObject Zvezda_1;
	public GameObject Zvezda_2;
	public GameObject Zvezda_3;
	public GameObject End;
	public GameObject error_1;
	public GameObject error_2;
	public GameObject error_3;
	public GameObject error;

	[Space(10)]
	public GameObject starts;
	public GameObject _pauseObject;
	public GameObject _pauseButton;
	public GameObject OpenNevLevel;
	void Start () {
	player = GameObject.FindWithTag("Player");
	// Player input stays off while the start panel is showing; ButtonStart turns it back on.
	player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
	_pauseButton.SetActive(false);
	}
	public void ButtonStart()
	{
		starts.SetActive(false);
		_pauseButton.SetActive(true);
		player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;
	}

	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Continue()
	{
		_pauseActive = false;
		// This flips the controller instead of setting it, so it expects Pause to have turned the
		// controller off first.
		player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = !player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled;
	}

	public void Pause()
	{
		_pauseActive = !_pauseActive;
		player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = !player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled;
	}
	public void Further()
	{
		// The save still runs after the load call; it keeps the better of count and the saved best.
		Application.LoadLevel(nube);
		PlayerPrefs.SetInt(Namelevel,Mathf.Max(count,PlayerPrefs.GetInt(Namelevel)));
	}

	public void Menu()
	{
		// Loads build index 1 and saves the best score the same way Further does.
		Application.LoadLevel(1);
		PlayerPrefs.SetInt(Namelevel,Mathf.Max(count,PlayerPrefs.GetInt(Namelevel)));
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			// Reaching this trigger shows the end panel and freezes the player, while Update keeps
			// grading.
			End.SetActive(true);
			player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
		}
	}

	void Update () {
		// These flags are only ever set to true, so each counter has to reach its threshold just
		// once; with To_green_Active at 1, the first ToGreen trigger is enough.
		if(To_green_count >= To_green_Active)
		{
		To_green = true;
		}
		if(Walc_to_zebra_count >= Walc_to_zebra_Active)
		{
		Walc_to_zebra = true;
		}
		if(To_green && Not_Run && Walc_to_zebra)
		{
		// The eight cases cover every flag combination, so count is set every frame. Each false
		// flag shows its own panel: error_1 for To_green, error_2 for Not_Run and error_3 for
		// Walc_to_zebra.
		count = 3;
		error.SetActive(false);
		error_3.SetActive(false);
		error_2.SetActive(false);
		error_1.SetActive(false);
		}
		if(To_green && Not_Run && !Walc_to_zebra)
		{
			count = 2;
			error.SetActive(true);
			error_3.SetActive(true);
			error_1.SetActive(false);
			error_2.SetActive(false);
		}
		if(To_green && !Not_Run && Walc_to_zebra)
		{
			count = 2;
			error.SetActive(true);
			error_2.SetActive(true);
			error_3.SetActive(false);
			error_1.SetActive(false);
		}
		if(!To_green && Not_Run && Walc_to_zebra)
		{
			count = 2;
			error.SetActive(true);
			error_1.SetActive(true);
			error_3.SetActive(false);
			error_2.SetActive(false);
		}
		if(To_green && !Not_Run && !Walc_to_zebra)
		{
			count = 1;
			error.SetActive(true);
			error_3.SetActive(true);
			error_2.SetActive(true);
			error_1.SetActive(false);
		}
		if(!To_green && !Not_Run && Walc_to_zebra)
		{
			count = 1;
			error.SetActive(true);
			error_2.SetActive(true);
			error_1.SetActive(true);
			error_3.SetActive(false);
		}
		if(!To_green && Not_Run && !Walc_to_zebra)
		{
			count = 1;
			error.SetActive(true);
			error_3.SetActive(true);
			error_1.SetActive(true);
			error_2.SetActive(false);
		}
		if(!To_green && !Not_Run && !Walc_to_zebra)
		{
			count = 0;
			error.SetActive(true);
			error_3.SetActive(true);
			error_2.SetActive(true);
			error_1.SetActive(true);
		}
		// Stars are only switched on here. A count of 3 also shows Otlicno and OpenNevLevel.
		if(count == 3)
		{
		Zvezda_1.SetActive(true);
		Zvezda_2.SetActive(true);
		Zvezda_3.SetActive(true);
		Otlicno.SetActive(true);
		OpenNevLevel.SetActive(true);
		}
		if(count == 2)
		{
			Zvezda_1.SetActive(true);
			Zvezda_2.SetActive(true);
		}
		if(count == 1)
		{
			Zvezda_1.SetActive(true);
		}
		// The pause panel follows _pauseActive every frame.
		if(_pauseActive)
		{
		_pauseObject.SetActive(true);
		}
		if(!_pauseActive)
		{
		_pauseObject.SetActive(false);
		}
	}
}
