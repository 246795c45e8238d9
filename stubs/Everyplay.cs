// Stand-in for the video recording service (not its code): it keeps whether a recording runs, the
// recordings made with their metadata, and how often the sharing screen was opened.
using System.Collections.Generic;

public static class Everyplay
{
	public enum FaceCamPreviewOrigin { TopLeft, TopRight, BottomLeft, BottomRight }

	public static FaceCamPreviewOrigin faceCamOrigin;
	public static int recordings, sharingShown;
	public static Dictionary<string, object> metadata = new Dictionary<string, object>();
	static bool recording;

	public static bool IsRecording()
	{
		return recording;
	}

	public static void StartRecording()
	{
		recording = true;
		metadata.Clear();
	}

	public static void StopRecording()
	{
		if (recording) recordings++;
		recording = false;
	}

	public static void SetMetadata(string key, object value)
	{
		metadata[key] = value;
	}

	public static void ShowSharingModal()
	{
		sharingShown++;
	}

	public static void FaceCamSetPreviewOrigin(FaceCamPreviewOrigin origin)
	{
		faceCamOrigin = origin;
	}
}
