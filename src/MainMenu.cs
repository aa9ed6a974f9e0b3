/*
 * Drives the menu scene's panels (main menu, level selection, loading and quit confirmation), each
 * switched by a button handler. Picking a level stores its number under Level_num for GamePlay to
 * read, then loads the GamePlay scene after three seconds and an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    public GameObject MainMenuPanel;
    public GameObject LevelSelectionPanel;
    public GameObject LoadingPanel;
    public GameObject QuitPanel;
    // Start is called before the first frame update
    void Start()
    {
        // GamePlay leaves timeScale near zero when a level ends, so resetting it here lets the
        // scaled wait in LevelSelection elapse.
        Time.timeScale = 1f;
        // NextLevel is static and set by GamePlay on completion, so coming back from a finished
        // level opens level selection directly.
        if (GamePlay.NextLevel == true)
        {
            OnPlay();
        }

    }
    public void OnPlay()
    {
        MainMenuPanel.SetActive(false);
        LevelSelectionPanel.SetActive(true);
    }

    public void onLevelClick(int num)
    {
        PlayerPrefs.SetInt("Level_num", num);
        print("level number   " + PlayerPrefs.GetInt("Level_num"));
        LevelSelectionPanel.SetActive(false);
        LoadingPanel.SetActive(true);
        StartCoroutine(LevelSelection());
    }

    IEnumerator LevelSelection()
    {
        yield return new WaitForSeconds(3);
        AdsManager.Instance.ShowInterstitial();
        SceneManager.LoadScene("GamePlay");
    }




    public void OnRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_ID");

    }
    public void BackFromLevels()
    {
        LevelSelectionPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }

    public void Exit()
    {
        QuitPanel.SetActive(true);
        MainMenuPanel.SetActive(false);
        AdsManager.Instance.ShowInterstitial();
    }

    public void No()
    {
        QuitPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }

    public void Yes()
    {
        Application.Quit();
    }
}
