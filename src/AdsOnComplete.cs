/*
 * Calls the shared AdsManager instance's completion method every time this component becomes
 * enabled.
 */
using UnityEngine;

public class AdsOnComplete : MonoBehaviour
{
	private void OnEnable()
	{
		AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
	}

	private void Disable()
	{
	}
}
