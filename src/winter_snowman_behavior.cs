/*
 * Keeps a snowman yawed toward camera_pos each frame and plays its bow animation whenever within
 * bow_distance and not already playing.
 */
using UnityEngine;

public class winter_snowman_behavior : MonoBehaviour {

	public Transform camera_pos;
	public float bow_distance = 2f;

	void Update()
	{
		transform.eulerAngles = new Vector3 (0, globals.get_y_angle (transform.position, camera_pos.position), 0);
		if (!animation.isPlaying && Vector3.Distance (transform.position, camera_pos.position) < bow_distance)
		{
			animation.Play();
		}
	}
}
