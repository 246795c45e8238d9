/*
 * Logs a Google Analytics event for a link, then opens the link.
 */
using UnityEngine;

public class bt_link : MonoBehaviour {
	public string url_ios;
	public string url_android;

	public void urlOpen(){
		// The Android URL is both the logged event label and the page opened.
		string url = url_android;

		GoogleAnalytics.Client.CreateHit (GoogleAnalyticsHitType.EVENT);
		GoogleAnalytics.Client.SendEventHit ("others", "link", url, -1, false);

		Application.OpenURL (url);
	}
}
