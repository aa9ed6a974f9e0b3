/*
 * Calls the shared AdsManager instance's pause method every time this component becomes enabled.
 */
using UnityEngine;

public class AdsOnPause : MonoBehaviour
{
	private void OnEnable()
	{
		AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
	}
}
