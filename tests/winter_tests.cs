/*
 * Plays the winter level from typed input lines and checks its stages through the printed labels,
 * the objects' transforms, and their sound and animation state. Each test builds the scene again,
 * which clears the engine's static lists.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class winter_tests {

	[Fact]
	public void played_through_the_level_asks_for_spring ()
	{
		StringWriter seen = new StringWriter ();
		Console.SetOut (seen);
		scene.winter ();
		// The script is 1 s idle, 1.5 s forward, 3 s idle, 4 s forward and 10 s idle; play returns
		// true as soon as the level changes, so it stops reading there.
		Assert.True (program.play (new StringReader ("1\n1.5 Vertical=1\n3\n4 Vertical=1\n10")));
		Assert.Equal ("spring", Application.loadedLevelName);
		Assert.Matches ("label start.*label snowball.*label igloo.*label transition.*label palace.*label end_palace.*animation cocoa.*label cocoa.*sound slurp.*label kitchen.*LoadLevel spring", seen.ToString ().Replace ("\n", " "));
	}

	[Fact]
	public void a_snowball_rolled_too_far_from_the_start_makes_no_igloo ()
	{
		winter_maingame_behavior game = scene.winter ();
		// Lowered before any frame runs, so the limit holds from the start.
		game.igloo_max_dist_from_center = 3f;
		program.play (new StringReader ("1\n2 Vertical=1"));
		// The igloo's scale is 3, set in scene.winter, so the snowball grew past it.
		Assert.True (game.snowball.transform.localScale.x > game.igloo.transform.localScale.x);
		Assert.True (game.snowball.gameObject.activeSelf);
		Assert.False (game.igloo.gameObject.activeSelf);
		Assert.Equal ("snowball", game.debug_label.text);
	}

	[Fact]
	public void the_snowman_turns_to_the_camera_and_bows_once_it_comes_near ()
	{
		scene.winter ();
		// Single fails unless the scene holds exactly one snowman.
		winter_snowman_behavior snowman = engine.behaviours.OfType<winter_snowman_behavior> ().Single ();
		Transform camera = scene.main_camera.transform;
		program.play (new StringReader ("1\n1.5 Vertical=1\n3\n0.5 Vertical=1"));
		Assert.True (globals.angle_diff (snowman.transform.eulerAngles.y, globals.get_y_angle (snowman.transform.position, camera.position)) < 0.1f);
		Assert.False (snowman.animation.isPlaying);
		program.play (new StringReader ("1 Vertical=1"));
		Assert.True (Vector3.Distance (snowman.transform.position, camera.position) < snowman.bow_distance);
		Assert.True (snowman.animation.isPlaying);
	}

	[Fact]
	public void the_right_stick_swings_the_camera_around_the_kid_and_raises_it ()
	{
		scene.winter ();
		// 1.02 s idle, then both right-stick axes at 1 for 1 s; the camera must end within 0.2 of
		// (-6, 5, 0), and its position is printed on failure.
		program.play (new StringReader ("1.02\n1 RStickH=1 RStickV=1"));
		Vector3 camera = scene.main_camera.transform.position;
		Assert.True (Vector3.Distance (camera, new Vector3 (-6, 5, 0)) < 0.2f, camera.ToString ());
	}

	[Fact]
	public void the_kid_turns_toward_the_way_it_walks_and_crunches ()
	{
		winter_maingame_behavior game = scene.winter ();
		program.play (new StringReader ("1.02\n0.1 Horizontal=1"));
		// 0.1 s is 5 frames, and 36 degrees is 5 × 7.2, the step that 360 degrees a second gives
		// per 0.02 s frame.
		Assert.Equal (36f, game.kid.transform.eulerAngles.y, 1);
		Assert.True (game.kid.audio.isPlaying);
		program.play (new StringReader ("0.5 Horizontal=1"));
		Vector3 before = game.kid.transform.position;
		// A single frame must move the kid more than 0.05, along the heading it faces, to within
		// 0.1 degree.
		program.play (new StringReader ("0.02 Horizontal=1"));
		Assert.True (Vector3.Distance (before, game.kid.transform.position) > 0.05f);
		Assert.True (globals.angle_diff (game.kid.transform.eulerAngles.y, globals.get_y_angle (before, game.kid.transform.position)) < 0.1f);
	}
}
