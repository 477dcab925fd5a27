// The host's part: Unity plays an object's Animation by itself once the object shows.
using UnityEngine;

public class animation_autoplay_behavior : MonoBehaviour {

	void Start ()
	{
		// Start runs once, on the first frame the object is active.
		animation.Play ();
	}
}
