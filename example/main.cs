/*
 * Parses numbers with the invariant culture, so "0.5" reads the same under any locale. touch,
 * release, key, pause, click and hit each end with one Host.Frame; wait passes its number to
 * Host.Run, and show and unknown words run no frame. Prefs are saved after every command, even a
 * failed one, and once more on exit.
 */
using System;
using System.Globalization;
using UnityEngine;

// The host's part: loads the scene, then runs frames from typed commands until the input ends or
// the game quits, printing a status line after each one.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
PlayerPrefs.Load ("prefs.txt");
scene.build ();
Host.Frame ();
Console.WriteLine (scene.status ());
string line;
while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
	string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	string error = null;
	try {
		switch (w [0]) {
		case "wait": Host.Run (float.Parse (w [1])); break;
		case "touch": Host.Touch (float.Parse (w [1]), float.Parse (w [2])); Host.Frame (); break;
		case "release": Host.Release (); Host.Frame (); break;
		case "key": Host.Press (Enum.Parse<KeyCode> (w [1])); Host.Frame (); break;
		case "pause": Host.Pause (true); Host.Pause (false); Host.Frame (); break;
		case "click": if (!scene.click (w [1])) error = "no active, interactable button " + w [1]; Host.Frame (); break;
		case "hit": if (!scene.hit (w [1])) error = "nothing active named " + w [1]; Host.Frame (); break;
		case "show": Console.WriteLine (scene.show (w [1]) ?? "nothing active named " + w [1]); break;
		default: error = "commands: wait S, touch X Y, release, key Escape, pause, click NAME, hit NAME, show NAME"; break;
		}
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
		// A missing argument (IndexOutOfRangeException) or an unknown key name (ArgumentException)
		// lands here; any other exception type escapes the loop.
		error = "bad command: " + line;
	}
	PlayerPrefs.Save ();
	if (error != null) Console.WriteLine (error);
	Console.WriteLine (scene.status ());
}
PlayerPrefs.Save ();
