/*
 * Each frame, sums the points of the first two level buttons in go.
 */
using UnityEngine;

public class Count : MonoBehaviour {

	public int goggles;

	public GameObject[] go;

	void Start () {
	
	}

	void Update () {

	goggles = go[0].GetComponent<LevelButton>().points + go[1].GetComponent<LevelButton>().points;

	}
}
