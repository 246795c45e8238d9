// Stand-in for the rewarded video ad plug-in (not its code): an ad loads in a second, and a shown ad
// counts as watched to the end, which pays the free-coin button's reward.
using UnityEngine;
using System.Collections;

public class UnityAdsSet : MonoBehaviour
{
	public btc_freeCoin target;
	public bool isCo, isReady;

	public void readyForAd()
	{
		StartCoroutine("coReady");
	}

	IEnumerator coReady()
	{
		isCo = true;
		yield return new WaitForSeconds(1);
		isCo = false;
		isReady = true;
	}

	public void ShowAd()
	{
		if (isReady) {
			isReady = false;
			print("rewarded ad shown");
			target.getReward();
		}
	}
}
