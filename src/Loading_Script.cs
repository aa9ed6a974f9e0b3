/*
 * Shows an interstitial through AdsManager, waits six scaled seconds, then loads the scene named
 * Main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading_Script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Loading());
    }

    IEnumerator Loading() {

        AdsManager.Instance.ShowInterstitial();
        yield return new WaitForSeconds(6);
        SceneManager.LoadScene("Main");
    }
}
