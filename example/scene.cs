// The host's part: builds a level's objects as its Unity scene holds them, the scripts' public fields wired.
using UnityEngine;

/// <summary>
/// Wires each level by hand and returns its main behaviour with the public fields already set, so
/// callers can read or change them before the first frame.
/// </summary>
public static class scene {

	/// <summary>
	/// load replaces these on each level, so they point at the newest level's camera, fade sprite
	/// and label; program.run reads the label every frame.
	/// </summary>
	public static Camera main_camera;
	public static UISprite fade_out;
	public static UILabel debug_label;

	public static summer_maingame_behavior summer ()
	{
		load ("summer");
		GameObject fulcrum = obj ("swing_fulcrum", null, 0, 3, 0);
		// The hinge's FixedUpdate reads this Rigidbody, and the engine turns the fulcrum by its
		// angularVelocity each frame.
		fulcrum.AddComponent<Rigidbody> ();
		fulcrum.AddComponent<swing_hinge_behavior> ();
		fulcrum.AddComponent<AudioSource> ();
		summer_swing_audio_behavior swing_audio = fulcrum.AddComponent<summer_swing_audio_behavior> ();
		swing_audio.fulcrum = fulcrum.transform;
		swing_audio.swing_forward_sfx = new AudioClip { name = "swing_forward", length = 1 };
		swing_audio.swing_back_sfx = new AudioClip { name = "swing_back", length = 1 };

		summer_maingame_behavior game = obj ("summer_maingame").AddComponent<summer_maingame_behavior> ();
		game.swing_fulcrum = fulcrum.transform;
		// The kid is a child of the fulcrum, 2 units below it, so it turns with the fulcrum.
		game.kid = obj ("kid", fulcrum.transform, 0, 1, 0).transform;
		game.main_camera = main_camera;
		// The arguments after the parent are world x, y and z, then pitch and yaw; a yaw of -90
		// faces along -x, toward the swing at x 0.
		game.starting_camera_pos = obj ("starting_camera_pos", null, 6, 1.5f, 0, 5, -90).transform;
		game.halfway_camera_pos = obj ("halfway_camera_pos", null, 4, 2.5f, -4, 10, -45).transform;
		game.ending_camera_pos = obj ("ending_camera_pos", null, 0, 3, -3, 20).transform;
		game.park = obj ("park");
		game.forest = obj ("forest", null, 0, -10, 5);
		game.geese = obj ("geese", null, 0, 10, 20);
		game.fade_out = fade_out;
		game.debug_label = debug_label;
		// Ambient clips last 600 s, so isPlaying stays true for ten minutes of game time after
		// Play.
		game.cicadas_sound = ambient ("cicadas");
		game.wind_sound = ambient ("wind");
		return game;
	}

	public static winter_maingame_behavior winter ()
	{
		load ("winter");
		winter_maingame_behavior game = obj ("winter_maingame").AddComponent<winter_maingame_behavior> ();
		game.main_camera = main_camera;
		game.fade_out = fade_out;
		game.debug_label = debug_label;
		game.snowfield = obj ("snowfield");
		Transform field = game.snowfield.transform;

		// These are children of the snowfield, but obj still places them by world position because
		// it sets the parent before the position.
		GameObject kid = obj ("kid", field);
		sound (kid, "crunch", 0.3f);
		game.kid = kid.AddComponent<winter_kid_behavior> ();
		GameObject snowball = obj ("snowball", field, 0, 0.5f, 1.5f);
		game.snowball = snowball.AddComponent<Rigidbody> ();
		snowball.AddComponent<snowball_collider_behavior> ().kid = kid.transform;
		game.snowball_trail = obj ("snowball_trail", field).AddComponent<TrailRenderer> ();

		game.igloo = obj ("igloo", field).AddComponent<winter_igloo_behavior> ();
		// The door is placed while the igloo has scale 1, so the next line's scale of 3 also
		// scales the door's local offset, moving it from (0, 0.3, -0.5) to (0, 0.9, -1.5).
		game.igloo.camera_pos = obj ("igloo_door", game.igloo.transform, 0, 0.3f, -0.5f).transform;
		game.igloo.transform.localScale = new Vector3 (3, 3, 3);
		game.camera_leash = obj ("camera_leash", field).AddComponent<camera_leash_behavior> ();
		game.camera_leash.camera_pos = obj ("leash_camera_pos", game.camera_leash.transform, 0, 2, -6).transform;

		GameObject palace = obj ("palace");
		game.palace = palace.AddComponent<winter_palace_behavior> ();
		game.palace.camera_pos = obj ("palace_camera_pos", palace.transform, 0, 1.5f, 0).transform;
		game.palace.ending_camera_pos = obj ("throne", palace.transform, 0, 2, 10, 10).transform;
		game.palace.cocoa = obj ("cocoa", palace.transform, 0, 1.5f, 11);
		game.palace.cocoa.AddComponent<Animation> ().length = 2;
		sound (game.palace.cocoa, "cocoa", 2);
		GameObject snowman = obj ("snowman", palace.transform, 1, 0, 5);
		snowman.AddComponent<Animation> ();
		snowman.AddComponent<winter_snowman_behavior> ().camera_pos = main_camera.transform;

		game.kitchen = obj ("kitchen").AddComponent<winter_kitchen_behavior> ();
		game.kitchen.camera_pos = obj ("kitchen_camera_pos", game.kitchen.transform, 0, 1.5f, 0).transform;
		// This 3 s animation is played from animation_autoplay_behavior's Start, which the engine
		// runs only once this anchor is active in the hierarchy.
		game.kitchen.camera_pos.gameObject.AddComponent<Animation> ().length = 3;
		game.kitchen.camera_pos.gameObject.AddComponent<animation_autoplay_behavior> ();
		game.slurp_sound = sound (obj ("slurp_sound"), "slurp", 1);
		return game;
	}

	/// <summary>
	/// Call this first: engine.load clears the object and behaviour lists, which would drop
	/// anything built before it.
	/// </summary>
	static void load (string level)
	{
		engine.load (level);
		main_camera = obj ("main_camera").AddComponent<Camera> ();
		fade_out = obj ("fade_out").AddComponent<UISprite> ();
		debug_label = obj ("debug_label").AddComponent<UILabel> ();
	}

	/// <summary>
	/// Sets the parent before the position, so x, y and z are world coordinates whatever the
	/// parent; roll is always 0.
	/// </summary>
	static GameObject obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, float pitch = 0, float yaw = 0)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		o.transform.position = new Vector3 (x, y, z);
		o.transform.eulerAngles = new Vector3 (pitch, yaw, 0);
		return o;
	}

	static AudioSource sound (GameObject o, string clip, float length)
	{
		AudioSource source = o.AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	static ambient_sound_behavior ambient (string name)
	{
		GameObject o = obj (name);
		sound (o, name, 600);
		return o.AddComponent<ambient_sound_behavior> ();
	}
}
