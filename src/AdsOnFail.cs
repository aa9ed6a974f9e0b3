/*
 * Calls the shared AdsManager instance's failure method every time this component becomes enabled.
 */
using UnityEngine;

public class AdsOnFail : MonoBehaviour
{
	private void OnEnable()
	{
		AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
	}

	private void Disable()
	{
	}
}
