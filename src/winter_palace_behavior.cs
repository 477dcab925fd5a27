/*
 * Palace start and throne poses, cocoa object, throne distance and walking speed.
 */
using UnityEngine;

public class winter_palace_behavior : MonoBehaviour {

	public Transform camera_pos;
	public Transform ending_camera_pos;

	public GameObject cocoa;

	public float throne_dist = 1f;
	public float move_speed = 3f;
}
