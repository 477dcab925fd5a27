/*
 * Plays a one-shot sound each time the swing fulcrum's x rotation reverses direction, alternating
 * a back clip and a forward clip.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class summer_swing_audio_behavior : MonoBehaviour {

	public AudioClip swing_forward_sfx;
	public AudioClip swing_back_sfx;

	public Transform fulcrum;
	private float _previous_rot;
	private bool _swinging_forward = true;
	
	void Start ()
	{
		_previous_rot = 0;

	}

	void Update ()
	{
		float rot = fulcrum.eulerAngles.x;
		// Maps 180-360 to -180-0 so readings stay continuous across zero, e.g. 350 becomes -10.
		if (rot > 180) {
			rot -= 360;
		}
		if (_swinging_forward && rot > _previous_rot)
		{
			_swinging_forward = false;
			audio.PlayOneShot (swing_back_sfx);
		}
		else if (!_swinging_forward && rot < _previous_rot)
		{
			_swinging_forward = true;
			audio.PlayOneShot (swing_forward_sfx);
		}
		_previous_rot = rot;
	}
}
