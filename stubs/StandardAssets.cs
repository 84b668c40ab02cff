// Stand-ins for the engine's Standard Assets that the game uses: a first-person controller that the
// host steers, and a grayscale image effect that draws nothing.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson {
	/// <summary>While enabled, walks the player straight toward target (the user's keys, set by the host).</summary>
	public class FirstPersonController : MonoBehaviour {
		public Vector3? target;
		public float speed = 30;

		void Update() {
			if (target.HasValue) transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * Time.deltaTime);
		}
	}
}

namespace UnityStandardAssets.ImageEffects {
	public class Grayscale : MonoBehaviour {
		public float rampOffset;
	}
}
