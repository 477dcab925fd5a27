/*
 * Holds the leash's camera anchor and speeds; its write-only position moves this object's
 * transform.
 */
using UnityEngine;

public class camera_leash_behavior : MonoBehaviour {

	public Transform camera_pos;
	public float rot_speed = 90f;
	public float rise_speed = 2f;
	public camera_crane crane = new camera_crane ();

	public Vector3 position {
		set { transform.position = value; }
	}
}
