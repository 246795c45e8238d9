/*
 * Runs a free-coin button on a cooldown of freeTime minutes, counted from a timestamp kept in
 * PlayerPrefs under "sysString" as the binary form of a DateTime. On enable it loads that time and
 * starts a coroutine that calls checkTime each second. checkTime makes the button clickable once
 * the cooldown is over, shows a minutes:seconds countdown until then, and asks unityAd to prepare
 * an ad near the end. A click shows the ad, and getReward resets the timestamp and starts the coin
 * effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using System;

public class btc_freeCoin : MonoBehaviour {
	public GameObject efHilight;
	private bool bl_on {
		get{
			return _bl_on;
		} set {
			// The backing field is set before the switch, so checkTime called in the true case
			// sees bl_on already true and does not run the setter again.
			_bl_on = value;

			switch (value) {
			case false:
				tx_timer.gameObject.SetActive(true);
				GetComponent<Image> ().color = new Color (1,1,1,0);
				bt_this.interactable = false;
				efHilight.SetActive( false );
				break;
			case true:
				tx_timer.gameObject.SetActive(false);
				bt_this.interactable = true;
				GetComponent<Image> ().color = new Color (1,1,1,1);
				// Runs checkTime right away so the timer state is refreshed when the button turns
				// on.
				checkTime ();
				if (!unityAd.isCo && !unityAd.isReady) {
					unityAd.readyForAd ();
					print ("readyForAd()");
				}

				efHilight.SetActive( true );
				break;
			}
		}
	}
	private bool _bl_on;
	public int reward;
	public GameObject ef;

	public UnityAdsSet unityAd;
	public float freeTime = 30;
	public Text tx_timer;
	public Button bt_this;

	private DateTime currentDate, oldDate;
	private bool bl_check = true;

	/// <summary>
	/// Starts in the off state; this uses tx_timer, bt_this and efHilight, so they must be assigned
	/// before Awake.
	/// </summary>
	void Awake(){
		bl_on = false;
	}

	void OnEnable(){
		currentDate = DateTime.Now;
		// The first run stores the current time, so the cooldown counts from that first enable.
		if (PlayerPrefs.HasKey ("sysString")) {
			long temp = Convert.ToInt64 (PlayerPrefs.GetString ("sysString"));
			oldDate = DateTime.FromBinary (temp);
		} else {
			PlayerPrefs.SetString ("sysString", DateTime.Now.ToBinary().ToString());
			oldDate = DateTime.Now;
		}
		print ("oldDate: " + oldDate);

		TimeSpan difference = currentDate.Subtract( oldDate );
		print ("Difference: " + difference);

		checkTime ();

		StartCoroutine ("coCheckTime");
	}

	/// <summary>
	/// Repeats every second for as long as bl_check stays true.
	/// </summary>
	IEnumerator coCheckTime(){
		while (bl_check) {
			checkTime ();

			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Compares elapsed time since oldDate with freeTime minutes; with freeTime 30 the button turns
	/// on after more than 30 minutes.
	/// </summary>
	private void checkTime () {
		TimeSpan difference = DateTime.Now.Subtract (oldDate);

		if (difference.TotalMinutes > freeTime) {
			if (!bl_on) {
				bl_on = true;
			}
		} else {
			if (bl_on) {
				bl_on = false;
			}

			// Starts loading an ad in the last 3 seconds of the cooldown, if unityAd is neither
			// loading nor ready.
			if (difference.TotalSeconds > freeTime * 60 - 3 && !unityAd.isCo && !unityAd.isReady) {
				unityAd.readyForAd ();
				print ("readyForAd()");
			}

			// Example with freeTime 30: 12m05s elapsed gives "17:55", 12m55s gives "17:05" through
			// the ":0" branch, and exactly 12m00s gives "18:00".
			if (difference.Seconds != 0) {
				if ( difference.Seconds > 50 ) {
					tx_timer.text = (freeTime - difference.Minutes - 1).ToString () + ":0" + (60 - difference.Seconds).ToString ();
				} else {
					tx_timer.text = (freeTime - difference.Minutes - 1).ToString () + ":" + (60 - difference.Seconds).ToString ();
				}
			} else {
				tx_timer.text = (freeTime - difference.Minutes).ToString () + ":00";
			}
		}
	}

	void OnApplicationQuit(){
	}

	public void onClick(){
		unityAd.ShowAd ();
	}

	/// <summary>
	/// Resetting oldDate and the saved string starts a new cooldown from now.
	/// </summary>
	public void getReward(){
		print ("getcoin");
		bl_on = false;

		oldDate = DateTime.Now;
		PlayerPrefs.SetString ("sysString", DateTime.Now.ToBinary().ToString());

		ef.GetComponent<ef_getCoin>().reward = reward;
		ef.SetActive( true );
	}
}
