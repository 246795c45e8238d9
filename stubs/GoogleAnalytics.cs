// Stand-in for the analytics service (not its code): hits are kept in a list instead of being sent.
using System.Collections.Generic;

public enum GoogleAnalyticsHitType { PAGEVIEW, EVENT }

public class GoogleAnalytics
{
	public static GoogleAnalytics Client = new GoogleAnalytics();
	public static bool tracking;
	public List<string> hits = new List<string>();
	GoogleAnalyticsHitType type;

	public static void StartTracking()
	{
		tracking = true;
	}

	public void CreateHit(GoogleAnalyticsHitType hitType)
	{
		type = hitType;
	}

	public void SendScreenHit(string screen)
	{
		hits.Add(type + " " + screen);
	}

	public void SendEventHit(string category, string action, string label, long value, bool nonInteraction)
	{
		hits.Add(type + " " + category + "/" + action + "/" + label + "/" + value);
	}
}
