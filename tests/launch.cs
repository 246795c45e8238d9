using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Launches the scene the example builds, on a clean engine and clean stand-ins.</summary>
public static class launch {
	public static game g { get { return scene.game; } }
	public static character ch { get { return scene.craft; } }

	/// <summary>tutDone marks the tutorial as seen; keepPrefs launches again over the saved PlayerPrefs.</summary>
	public static void start (bool tutDone = true, bool keepPrefs = false) {
		Host.Reset (keepPrefs);
		if (tutDone) PlayerPrefs.SetInt ("tut2", 1);
		GoogleAnalytics.Client.hits.Clear ();
		Everyplay.StopRecording ();
		Everyplay.recordings = Everyplay.sharingShown = 0;
		board.scores.Clear ();
		board.achievements.Clear ();
		Application.systemLanguage = SystemLanguage.English;
		Random.InitState (7);
		scene.build ();
		Host.Frame ();
		Host.Frame ();
	}

	public static UM_GameServiceManager board { get { return SA.Pattern.Singleton<UM_GameServiceManager>.instance; } }

	/// <summary>A tap in the lower part of the screen starts the run.</summary>
	public static void run () {
		Host.Touch (0.5f, 0.2f);
		Host.Frame ();
		Host.Release ();
		Host.Frame ();
	}

	/// <summary>A run that climbs to height y and ends there.</summary>
	public static void runTo (float y) {
		run ();
		ch.transform.position = new Vector3 (0, y, 0);
		Host.Frame ();
		die ();
	}

	/// <summary>The back key, pressed for one frame.</summary>
	public static void back () {
		Host.Press (KeyCode.Escape);
		Host.Frame ();
	}

	public static void die () {
		ch.airTimer = 0;
		Host.Frame ();
	}

	public static GameObject pooled (string name, Vector3 at) {
		return PoolingSystem.Instance.InstantiateAPS (name, at, Quaternion.identity);
	}

	/// <summary>A copy of wall chunk i placed just above the craft.</summary>
	public static GameObject chunk (int i) {
		return (GameObject)Object.Instantiate (g.wall_pf [i], ch.transform.position + new Vector3 (0, 2, 0), Quaternion.identity);
	}

	public static T at<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static Transform child (GameObject o, string name) {
		return o.transform.FindChild (name);
	}
}
