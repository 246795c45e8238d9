// Stand-in for the interstitial ad plug-in (not its code): an ad is shown only after one was loaded.
using UnityEngine;

public class ad_manager : MonoBehaviour
{
	public static ad_manager instance;
	public bool loaded;
	public int shown;

	void Awake()
	{
		instance = this;
	}

	public void loadInterstitialAd()
	{
		loaded = true;
	}

	public void showInterstitialAd()
	{
		if (loaded) {
			loaded = false;
			shown++;
			print("interstitial ad shown");
		}
	}
}
