// The host's part, as a Unity player: plays the level named on the command line from typed input,
// a line a step (`SECONDS [AXIS=VALUE ...]`), and prints what a player would see and hear.
using System;
using System.IO;
using UnityEngine;

public static class program {

	static string _label;

	static int Main (string[] args)
	{
		if (args[0] == "winter")
			scene.winter ();
		else
			scene.summer ();
		// When input ends without a level change, the level still runs 120 s more; exit 0 only on
		// a change.
		return play (Console.In) || run (120) ? 0 : 1;
	}

	// each returns true once the level asks for the next one
	public static bool play (TextReader input)
	{
		string line;
		while ((line = input.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Cleared each line, so an axis not named on that line reads 0.
			Input.axes.Clear ();
			for (int i = 1; i < words.Length; i++)
				Input.axes[words[i].Split ('=')[0]] = float.Parse (words[i].Split ('=')[1]);
			if (run (float.Parse (words[0])))
				return true;
		}
		Input.axes.Clear ();
		return false;
	}

	public static bool run (float seconds)
	{
		string level = Application.loadedLevelName;
		// Whole frames: 1.02 s is 51 frames at 0.02 s.
		for (int frames = (int)MathF.Round (seconds / Time.deltaTime); frames > 0; frames--) {
			engine.frame ();
			if (scene.debug_label.text != _label)
				engine.say ("label " + (_label = scene.debug_label.text));
			if (Time.frameCount % 50 == 0) {
				Transform camera = scene.main_camera.transform;
				engine.say ("camera " + camera.position + " " + camera.eulerAngles + " fade " + scene.fade_out.alpha.ToString ("0.00"));
			}
			if (Application.loadedLevelName != level)
				return true;
		}
		return false;
	}
}
