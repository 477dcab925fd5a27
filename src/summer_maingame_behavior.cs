/*
 * Runs the summer scene as a state machine stepped from FixedUpdate. The player pumps a physics
 * swing with the vertical axis; each swing's peak depth sets a target that progress chases, moving
 * the camera along starting, halfway and ending poses. A peak of swing_transition_angle starts a
 * forest flight banked by horizontal input, after which the camera glides to the ending pose,
 * progress runs back to zero, and a fade-out loads the fall scene.
 */
using UnityEngine;

public class summer_maingame_behavior : MonoBehaviour {

	public Transform swing_fulcrum;
	public Transform kid;
	public Camera main_camera;
	public Transform starting_camera_pos;
	public Transform halfway_camera_pos;
	public Transform ending_camera_pos;

	public GameObject park;
	public GameObject forest;
	public GameObject geese;

	public UISprite fade_out;
	public UILabel debug_label;

	public float torque = 2.0f;
	public float progress = 0.0f;
	public float progress_increment = 0.1f;
	public float swing_transition_angle = 80.0f;
	public float ending_transition_angle = 10.0f;

	public float camera_flip_speed = 50.0f;
	public float forest_move_speed = 1.0f;
	public float max_flying_bank = 30.0f;
	public float flying_bank_speed = 60.0f;

	public float end_flying_speed = 0.5f;
	public float zoom_out_duration = 4.0f;

	public ambient_sound_behavior cicadas_sound;
	public ambient_sound_behavior wind_sound;

	/// <summary>
	/// Starts above any eulerAngles reading, so the first sample can never count as a rising angle.
	/// </summary>
	private float _previous_angle = 360.0f;
	private float _target_progress;
	private float _peak_angle;
	private bool  _swing_counted;

	private float _flying_bank;
	private float _target_bank;
	private float _camera_flip;
	private Vector3 _camera_dpos;
	private Transform end_flying_camera_pos;

	private summer_state_enum state;

	void Start ()
	{
		forest.SetActive(false);
		park.SetActive(true);
		fade_out.gameObject.SetActive(true);

		main_camera.transform.parent = null;
		main_camera.transform.position = starting_camera_pos.position;
		main_camera.transform.rotation = starting_camera_pos.rotation;

		cicadas_sound.fade_in ();

		state = summer_state_enum.starting;
	}

	void start_flying()
	{
		park.SetActive (false);
		forest.SetActive(true);

		_camera_flip = main_camera.transform.eulerAngles.x;
		state = summer_state_enum.flying;

		cicadas_sound.fade_out ();
		wind_sound.fade_in ();
	}

	void flying_update()
	{
		// first, flip camera downward
		if (_camera_flip > 0)
		{
			// _camera_flip starts at the camera's pitch and falls by camera_flip_speed degrees per
			// second; the last step may leave it slightly below zero.
			_camera_flip -= camera_flip_speed * Time.deltaTime;
			main_camera.transform.eulerAngles = new Vector3 (_camera_flip, 0, 0);
		}
		// next, fly forward!
		else if (forest.transform.position.z > 0)
		{
			// The forest, not the camera, moves; flight lasts until the forest's z reaches zero.
			forest.transform.position -= new Vector3 (0f, 0f, forest_move_speed * Time.deltaTime);

			// bank left/right according to input
			_target_bank = -max_flying_bank * Input.GetAxis("Horizontal");
			// Steps the bank toward the target by flying_bank_speed degrees per second, snapping
			// when within one step; at 60 and a 0.02 step a full-stick -30 takes 25 steps.
			if (Mathf.Abs(_flying_bank - _target_bank) < Time.deltaTime * flying_bank_speed) {
				_flying_bank = _target_bank;
			} else if (_target_bank < _flying_bank) {
				_flying_bank -= Time.deltaTime * flying_bank_speed;
			} else if (_target_bank > _flying_bank) {
				_flying_bank += Time.deltaTime * flying_bank_speed;
			}
			// A pitch of 359 keeps x above 270, so once the forest arrives the next branch starts
			// from here.
			main_camera.transform.eulerAngles = new Vector3(359, 0, _flying_bank);
		}
		// flip camera up!
		else if (main_camera.transform.eulerAngles.x > 270)
		{
			// Lowers x until it is at or below 270, about 89 degrees of travel, then ends flight.
			main_camera.transform.eulerAngles -= new Vector3 (camera_flip_speed * Time.deltaTime, 0, 0);
		}
		// we're done
		else
		{
			end_flying ();
		}
	}

	void end_flying()
	{
		forest.SetActive (false);
		park.SetActive (true);

		// Fulcrum is held still at 270 while the camera glides; gravity returns when that glide
		// finishes.
		swing_fulcrum.rigidbody.useGravity = false;
		swing_fulcrum.rigidbody.angularVelocity = Vector3.zero;
		swing_fulcrum.eulerAngles = new Vector3 (270, 0, 0);
		progress = 0;

		// Snapshot of the camera pose so the glide has a fixed start.
		end_flying_camera_pos = new GameObject ("end_flying_camera_pos").transform;
		end_flying_camera_pos.position = main_camera.transform.position;
		end_flying_camera_pos.rotation = main_camera.transform.rotation;

		wind_sound.fade_out ();
		cicadas_sound.fade_in ();
		state = summer_state_enum.end_flying;
	}

	void end_flying_update()
	{
		progress += end_flying_speed * Time.deltaTime;
		main_camera.transform.position = Vector3.Lerp(end_flying_camera_pos.position, ending_camera_pos.position, progress);
		main_camera.transform.rotation = Quaternion.Slerp(end_flying_camera_pos.rotation, ending_camera_pos.rotation, progress);

		if (progress >= 1.0f) {
			swing_fulcrum.rigidbody.useGravity = true;
			state = summer_state_enum.zoom_out;
			progress = 1f;
		}
	}
	
	void swing_update()
	{
		kid.localEulerAngles = new Vector3(Input.GetAxis("Vertical") * 10, 0, 0);

		if (state == summer_state_enum.swing)
		{
			if (Input.GetAxis("Vertical") > 0.5f) {
				swing_fulcrum.rigidbody.AddTorque(torque, 0, 0);
			} else if (Input.GetAxis("Vertical") < -0.5f) {
				swing_fulcrum.rigidbody.AddTorque(-torque, 0, 0);
			} 
		}

		// peak detection
		float swing_angle = swing_fulcrum.eulerAngles.x;
		// Peaks are measured only while x reads above 180: as the angle falls _previous_angle
		// tracks it, and the first rise records 360 minus the lowest reading, e.g. 330, 320, 315,
		// 318 gives 45. Dropping to 180 or below rearms the count.
		if (swing_angle > 180) {
			if (swing_angle > _previous_angle && !_swing_counted) {
				_peak_angle = 360 - _previous_angle;
				_swing_counted = true;
			}
			_previous_angle = swing_angle;
		} else {
			_previous_angle = 360;
			_swing_counted = false;
		}

		if (debug_label) {
			debug_label.text = _peak_angle.ToString("0.00");
		}

		// peak to progress
		_target_progress = _peak_angle / swing_transition_angle;
		// Progress chases peak/swing_transition_angle at progress_increment per second, e.g. 45/80
		// = 0.5625; FixedUpdate starts flight from _target_progress, so one 80-degree peak
		// suffices even while progress lags.
		if (Mathf.Abs(_target_progress - progress) < progress_increment * Time.deltaTime) {
			progress = _target_progress;
		} else if (progress < _target_progress) {
			progress += progress_increment * Time.deltaTime;
		} else if (progress > _target_progress) {
			progress -= progress_increment * Time.deltaTime;
		}

		// progress to camera
		if (progress < 0.5f) {
			// Two-segment path: progress 0.3 lerps start to halfway at 0.6; progress 0.75 gives p2
			// 0.5 between halfway and ending.
			main_camera.transform.position = Vector3.Lerp(starting_camera_pos.position, halfway_camera_pos.position, progress * 2f);
			main_camera.transform.rotation = Quaternion.Lerp(starting_camera_pos.rotation, halfway_camera_pos.rotation, progress * 2f);
		} else {
			float p2 = (progress * 2f) - 1f;
			main_camera.transform.position = Vector3.Lerp(halfway_camera_pos.position, ending_camera_pos.position, p2);
			main_camera.transform.rotation = Quaternion.Lerp(halfway_camera_pos.rotation, ending_camera_pos.rotation, p2);
		}
	}

	void zoom_out_update()
	{
		// Runs progress from 1 to 0 over zoom_out_duration seconds, retracing the swing path back
		// to the starting pose.
		progress -= Time.deltaTime / zoom_out_duration;
		
		// progress to camera
		if (progress < 0.5f) {
			main_camera.transform.position = Vector3.Lerp(starting_camera_pos.position, halfway_camera_pos.position, progress * 2f);
			main_camera.transform.rotation = Quaternion.Lerp(starting_camera_pos.rotation, halfway_camera_pos.rotation, progress * 2f);
		} else {
			float p2 = (progress * 2f) - 1f;
			main_camera.transform.position = Vector3.Lerp(halfway_camera_pos.position, ending_camera_pos.position, p2);
			main_camera.transform.rotation = Quaternion.Lerp(halfway_camera_pos.rotation, ending_camera_pos.rotation, p2);
		}
		
		if (progress <= 0) {
			state = summer_state_enum.ending;
			cicadas_sound.fade_out();
		}
	}
	
	void FixedUpdate ()
	{
		switch (state)
		{
		case summer_state_enum.starting:
			// Fades the overlay out at one alpha unit per second before control starts.
			fade_out.alpha -= Time.deltaTime;
			if (fade_out.alpha <= 0.0f)
			{
				state = summer_state_enum.swing;
			}
			break;
		case summer_state_enum.swing:
			swing_update ();
			if (_target_progress >= 1.0f)
			{
				start_flying ();
			}
			break;
		case summer_state_enum.flying:
			flying_update ();
			break;
		case summer_state_enum.end_flying:
			end_flying_update ();
			break;
		case summer_state_enum.zoom_out:
			zoom_out_update ();
			break;
		case summer_state_enum.ending:
			fade_out.alpha += Time.deltaTime;
			if (fade_out.alpha >= 1.0f)
			{
				Application.LoadLevel("fall");
			}
			break;
		}
	}
}
