/*
 * Sweeps the attached Grayscale ramp offset from -1 up past 0 and back, then loads scene
 * NubeScene.
 */
namespace UnityStandardAssets.ImageEffects
{
	using UnityEngine;

	public class Inscription : MonoBehaviour {
	private float start;
	public int NubeScene;

		// Use this for initialization
		void Start () {
		start = -1f;
		}
	
	public float speed;

	void Update () {
		gameObject.GetComponent<Grayscale> ().rampOffset = start;
		start += speed * Time.deltaTime;
		if (start > 0f && speed > 0f) {
			speed = -speed;
				}

		// With zero speed this never triggers.
		if (start < -1f) {
		    Application.LoadLevel(NubeScene);
				}
		}
	}
}
