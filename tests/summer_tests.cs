/*
 * Drives the summer level through program's frame loop and checks the swing's flight, its sounds
 * and the ambient fades, partly by matching the console text the engine prints. Each test builds
 * its scene first, which resets the engine's static lists and clock.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// the engine's state is static, as Unity's: one scene at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class summer_tests {

	// pushes the swing in time with its swing, as a player pumps it
	static void pump (int swings)
	{
		for (int i = 0; i < swings; i++)
			program.play (new StringReader ("0.4 Vertical=1\n1.02\n0.4 Vertical=-1\n1.02"));
	}

	[Fact]
	public void pumped_in_time_the_swing_flies_and_the_level_asks_for_fall ()
	{
		StringWriter seen = new StringWriter ();
		Console.SetOut (seen);
		scene.summer ();
		program.run (1);
		pump (3);
		Assert.True (program.run (30));
		Assert.Equal ("fall", Application.loadedLevelName);
		// Newlines become spaces so that .* spans lines and the events must appear in this order.
		Assert.Matches ("label 3.*label 6.*park hidden.*forest shown.*label 8.*forest hidden.*park shown.*LoadLevel fall", seen.ToString ().Replace ("\n", " "));
	}

	[Fact]
	public void left_alone_the_swing_stays ()
	{
		summer_maingame_behavior game = scene.summer ();
		// 3000 frames with no input at all.
		Assert.False (program.run (60));
		Assert.True (game.park.activeSelf);
		Assert.Equal ("0.00", game.debug_label.text);
	}

	[Fact]
	public void swing_sounds_alternate_as_the_swing_turns_back_and_forth ()
	{
		StringWriter heard = new StringWriter ();
		Console.SetOut (heard);
		summer_maingame_behavior game = scene.summer ();
		Rigidbody swing = game.swing_fulcrum.rigidbody;
		// Sets the swing moving about x at 2 rad/s, then watches 400 single frames, 8 s in all.
		swing.angularVelocity = new Vector3 (2, 0, 0);
		string sounds = "";
		for (int frame = 0; frame < 400; frame++) {
			// Remembers the output length so that only this frame's new text is searched.
			int before = heard.ToString ().Length;
			program.run (Time.deltaTime);
			string now = heard.ToString ().Substring (before);
			if (now.Contains ("sound swing_back")) {
				Assert.True (swing.angularVelocity.x > 0);
				sounds += "b";
			}
			if (now.Contains ("sound swing_forward")) {
				Assert.True (swing.angularVelocity.x < 0);
				sounds += "f";
			}
		}
		// Back and forward sounds must alternate, starting with back, for at least two pairs.
		Assert.Matches ("^(bf){2,}b?$", sounds);
	}

	[Fact]
	public void cicadas_fade_out_and_wind_fades_in_when_the_flight_starts_and_back_after ()
	{
		summer_maingame_behavior game = scene.summer ();
		AudioSource cicadas = game.cicadas_sound.audio, wind = game.wind_sound.audio;
		program.run (1);
		// With the default fade_time of 2, each 0.02 s frame moves the volume by 0.01, so a fade
		// begun at the start is near 0.5 after 1 s.
		Assert.True (cicadas.isPlaying && cicadas.volume > 0.4f && cicadas.volume < 0.6f);
		pump (3);
		Assert.True (game.forest.activeSelf);
		Assert.True (cicadas.volume < 1 && wind.isPlaying && wind.volume < 0.5f);
		program.run (2);
		Assert.False (cicadas.isPlaying);
		Assert.Equal (1f, wind.volume);
		program.run (8);
		Assert.True (cicadas.isPlaying && !wind.isPlaying);
	}
}
