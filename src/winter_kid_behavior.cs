/*
 * Walking kid whose crunch plays at random pitch only when none is sounding.
 */
using UnityEngine;

public class winter_kid_behavior : moveable_kid_behavior {

	public void play_crunch (float vol)
	{
		if (!audio.isPlaying) {
			audio.volume = vol;
			audio.pitch = Random.Range (0.8f, 1.25f);
			audio.Play ();
		}
	}

	void Update ()
	{
		update_rotation ();
	}
}
