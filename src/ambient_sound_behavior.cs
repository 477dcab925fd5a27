/*
 * Fades its AudioSource in from silence or out to it, at 1/fade_time volume per second, and Update
 * stops the source once the volume reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ambient_sound_behavior : MonoBehaviour {

	public float fade_time = 2.0f;

	private float _target_volume;

	public void fade_in ()
	{
		audio.volume = 0;
		audio.Play ();
		_target_volume = 1;
	}

	public void fade_out ()
	{
		_target_volume = 0;
	}

	void Update ()
	{
		audio.volume = Mathf.MoveTowards (audio.volume, _target_volume, Time.deltaTime / fade_time);
		if (audio.volume <= 0) {
			audio.Stop ();
		}
	}
}
