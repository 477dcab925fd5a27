/*
 * Runs the winter scene as a state machine stepped from FixedUpdate. The kid walks with
 * camera-relative input and pushes a physics snowball that grows with the ground it covers; once
 * it is at least the igloo's size near the origin it becomes the igloo. Standing by the igloo with
 * the camera facing roughly its way glides the camera inside, where a free-look walk reaches the
 * throne, plays the cocoa, cuts to the animated kitchen and fades out to the spring scene.
 */
using UnityEngine;

public class winter_maingame_behavior : MonoBehaviour {

	public Camera main_camera;
	public GameObject snowfield;
	public winter_palace_behavior palace;
	public winter_kitchen_behavior kitchen;

	public winter_kid_behavior kid;

	public Rigidbody snowball;
	public TrailRenderer snowball_trail;
	public winter_igloo_behavior igloo;

	public float kid_move_speed = 5f;
	public float snowball_grow_speed = 0.5f;

	public float igloo_max_dist_from_center = 20f;
	public float igloo_enter_angle = 60f;
	public float igloo_enter_duration = 2f;

	public camera_leash_behavior camera_leash;
	public AudioSource slurp_sound;

	public UISprite fade_out;
	public UILabel debug_label;

	/// <summary>
	/// Position from the previous step, used to measure how far the snowball rolled.
	/// </summary>
	Vector3 _snowball_previous_pos;

	winter_state_enum state;

	/// <summary>
	/// Shared by the igloo transition and the throne glide, each running 0 to 1 over
	/// igloo_enter_duration.
	/// </summary>
	float _progress;
	Vector3 _previous_camera_pos;
	Quaternion _previous_camera_rot;
	
	void Start ()
	{
		fade_out.gameObject.SetActive (true);

		_snowball_previous_pos = snowball.transform.position;
		igloo.gameObject.SetActive (false);
		palace.gameObject.SetActive (false);
		kitchen.gameObject.SetActive (false);
		snowfield.SetActive (true);
		// Run once so the camera starts at the leash pose before the first step.
		snowfield_update ();

		state = winter_state_enum.start;
	}

	void move_kid ()
	{
		Vector3 cart;

		// move kid, based on camera-relative y/z input
		cart = main_camera.transform.TransformDirection (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		// A squared magnitude of 0.01 is a 0.1 dead zone; crunch volume follows the input's
		// magnitude.
		if (cart.sqrMagnitude > 0.01f) {
			kid.transform.position += (new Vector3 (cart.x, 0, cart.z)) * kid_move_speed * Time.deltaTime;
			kid.lookat_by_cart (cart);
			kid.play_crunch (cart.magnitude);
		}

		// move camera based on right stick
		camera_leash.transform.eulerAngles += new Vector3 (0, Input.GetAxis ("RStickH") * camera_leash.rot_speed * Time.deltaTime, 0);
		camera_leash.crane.current += Input.GetAxis ("RStickV") * camera_leash.rise_speed * Time.deltaTime;
	}

	void update_snowball ()
	{
		// Growth adds horizontal distance rolled times snowball_grow_speed to every axis, so 0.2
		// units at 0.5 adds 0.1; scale never shrinks, and drag of 1/scale lets a larger ball roll
		// more freely.
		Vector3 delta = _snowball_previous_pos - snowball.transform.position;
		float grow_amount = Vector3.Distance (Vector3.zero, new Vector3 (delta.x, 0, delta.z)) * snowball_grow_speed;
		snowball.transform.localScale += new Vector3 (grow_amount, grow_amount, grow_amount);
		snowball.drag = 1.0f / snowball.transform.localScale.x;
		_snowball_previous_pos = snowball.transform.position;

		// Trail sits 0.1 above the ball's base, taking half the scale as its radius.
		float best_height = (snowball.transform.localScale.y * 0.5f) - 0.1f;
		snowball_trail.transform.position = snowball.transform.position - new Vector3 (0, best_height, 0);
		snowball_trail.startWidth = (snowball.transform.localScale.x * 0.5f);
	}

	void snowfield_update ()
	{
		move_kid ();
		update_snowball ();

		// Leash follows the kid at crane height; aiming happens after update_snowball so it uses
		// this step's ball position.
		camera_leash.position = kid.transform.position + new Vector3 (0, camera_leash.crane.current, 0);
		camera_leash.camera_pos.LookAt (snowball.transform);
		main_camera.transform.position = camera_leash.camera_pos.position;
		main_camera.transform.rotation = camera_leash.camera_pos.rotation;
	}

	void spawn_igloo_check ()
	{
		// dist_to_start is measured from Vector2.zero, so the igloo only forms within
		// igloo_max_dist_from_center of that point.
		float dist_to_start = Vector2.Distance (Vector2.zero, globals.xz (snowball.transform.position));
		if (snowball.transform.localScale.x >= igloo.transform.localScale.x && dist_to_start < igloo_max_dist_from_center) {
			// Igloo takes the ball's place on the ground at the same scale, and the ball is
			// hidden.
			igloo.transform.position = new Vector3 (snowball.transform.position.x, 0, snowball.transform.position.z);
			igloo.transform.localScale = snowball.transform.localScale;

			snowball.gameObject.SetActive (false);
			igloo.gameObject.SetActive (true);

			float rot = globals.get_y_angle (main_camera.transform.position, igloo.transform.position);
			igloo.transform.eulerAngles = new Vector3 (0, rot, 0);

			state = winter_state_enum.igloo;
		}
	}

	void enter_igloo_check ()
	{
		float dist = Vector2.Distance (globals.xz (kid.transform.position), globals.xz (igloo.transform.position));
		float angle = globals.angle_diff (igloo.camera_pos.eulerAngles.y, main_camera.transform.eulerAngles.y);

		// Entry needs the kid inside half the igloo's scale and the two yaws within
		// igloo_enter_angle.
		if (dist < igloo.transform.localScale.x / 2f && angle < igloo_enter_angle) {
			state = winter_state_enum.transition;
			// Current camera pose is kept as the glide's fixed start.
			_previous_camera_pos = main_camera.transform.position;
			_previous_camera_rot = main_camera.transform.rotation;
			_progress = 0f;
		}
	}

	void palace_update()
	{
		Vector3 cart = main_camera.transform.TransformDirection (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		Vector3 rot = new Vector3 (Input.GetAxis ("RStickV"), Input.GetAxis ("RStickH"), 0) * camera_leash.rot_speed * Time.deltaTime;

		// Input moves palace.camera_pos, and the camera copies only its position; pitch and yaw
		// come from the right stick.
		palace.camera_pos.position += new Vector3 (cart.x, 0, cart.z) * palace.move_speed * Time.deltaTime;
		main_camera.transform.eulerAngles = globals.clamp_euler_xz (main_camera.transform.eulerAngles + rot, 85f);
		main_camera.transform.position = palace.camera_pos.position;
	}

	void FixedUpdate ()
	{
		switch (state)
		{
		case winter_state_enum.start:
			fade_out.alpha -= Time.deltaTime;
			if (fade_out.alpha <= 0.0f)
			{
				state = winter_state_enum.snowball;
			}
			break;
		case winter_state_enum.snowball:
			snowfield_update ();
			spawn_igloo_check ();
			break;
		case winter_state_enum.igloo:
			snowfield_update ();
			enter_igloo_check ();
			break;
		case winter_state_enum.transition:
			_progress += Time.deltaTime / igloo_enter_duration;
			main_camera.transform.position = Vector3.Lerp (_previous_camera_pos, igloo.camera_pos.position, _progress);
			main_camera.transform.rotation = Quaternion.Slerp (_previous_camera_rot, igloo.camera_pos.rotation, _progress);
			if (_progress >= 1f)
			{
				snowfield.SetActive(false);
				palace.gameObject.SetActive(true);
				main_camera.transform.position = palace.camera_pos.position;
				main_camera.transform.rotation = palace.camera_pos.rotation;
				state = winter_state_enum.palace;
			}
			break;
		case winter_state_enum.palace:
			palace_update ();
			// Reaching within throne_dist of the ending pose starts the final glide.
			if (Vector3.Distance (main_camera.transform.position, palace.ending_camera_pos.position) < palace.throne_dist)
			{
				_progress = 0f;
				state = winter_state_enum.end_palace;
			}
			break;
		case winter_state_enum.end_palace:
			_progress += Time.deltaTime / igloo_enter_duration;
			main_camera.transform.position = Vector3.Lerp (palace.camera_pos.position, palace.ending_camera_pos.position, _progress);
			main_camera.transform.rotation = Quaternion.Slerp (palace.camera_pos.rotation, palace.ending_camera_pos.rotation, _progress);
			// Cocoa animation and sound start together; the cocoa stage waits for the animation to
			// stop.
			if (_progress >= 1f)
			{
				state = winter_state_enum.cocoa;
				palace.cocoa.animation.Play();
				palace.cocoa.audio.Play();
			}
			break;
		case winter_state_enum.cocoa:
			if (!palace.cocoa.animation.isPlaying)
			{
				state = winter_state_enum.kitchen;
				palace.gameObject.SetActive(false);
				kitchen.gameObject.SetActive(true);
				main_camera.transform.position = kitchen.camera_pos.position;
				main_camera.transform.rotation = kitchen.camera_pos.rotation;
				slurp_sound.Play();
			}
			break;
		case winter_state_enum.kitchen:
			// Camera follows the animated kitchen.camera_pos each step, and the fade starts only
			// when that animation stops.
			main_camera.transform.position = kitchen.camera_pos.position;
			main_camera.transform.rotation = kitchen.camera_pos.rotation;
			if (!kitchen.camera_pos.animation.isPlaying)
			{
				fade_out.alpha += Time.deltaTime;
				if (fade_out.alpha >= 1f)
				{
					Application.LoadLevel("spring");
				}
			}
			break;
		}

		debug_label.text = state.ToString ();
	}
}
