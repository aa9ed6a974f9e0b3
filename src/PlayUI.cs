/*
 * Runs the in-game buttons. Pause mutes audio, nearly stops Time.timeScale and swaps the panels;
 * resume and restart undo this, and home returns to Main. The steering button cycles a counter,
 * sets the matching RCC_Settings flags and swaps its sprite, and Awake clears those flags so both
 * start in step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayUI : MonoBehaviour {

	public GameObject PausePanel, PlayPanel;
	public Button TiltArrowSteer;
	public Sprite Tilt, Arrow, Steer;
	/// <summary>
	/// Only the steering button changes this, and it is not saved, so each scene load restarts it
	/// at 0.
	/// </summary>
	int steeringMode = 0;


	// Use this for initialization
	public void Start () {
		
	}

	/// <summary>
	/// Every scene load starts with arrow steering, matching steeringMode = 0, so the first click
	/// selects tilt.
	/// </summary>
	void Awake()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
	}




	public void OnHomeClick()
    {
       AudioListener.pause = false;
       Application.LoadLevel("Main");
    }

    public void OnPause()
    {
		AudioListener.pause = true;
		PausePanel.SetActive (true);
		PlayPanel.SetActive (false);
		// A tiny value rather than zero, so game time barely advances while paused; OnResume sets
		// it back to 1.
		Time.timeScale = 0.0001f;
    }

    public void OnResume()
    {
		AudioListener.pause = false;
		PausePanel.SetActive (false);
		PlayPanel.SetActive (true);
		Time.timeScale = 1;
    }

    public void OnRestart()
    {
		AudioListener.pause = false;
		// Time.timeScale carries over between scene loads, so it is reset before GamePlay is
		// reloaded.
		Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlay");
		print ("level number   "+PlayerPrefs.GetInt ("Level_num"));
    }

    public void OnNextLevelClick()
    {
        Application.LoadLevel("Main");
    }
   
    public void OnRateUs()
    {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.drivinggame" );
    }
   


    /// <summary>
    /// Cycles steeringMode through 0, 1, 2 and back: tilt, on-screen wheel, then arrows with both
    /// steering flags off.
    /// </summary>
    public void SwitchBeteenSteeringTiltArrow()
    {
        print("Control Button Clicke");

        if (steeringMode == 0) {

			TiltArrowSteer.image.sprite = Tilt;

			RCC_Settings.Instance.useAccelerometerForSteering = true;
			steeringMode = 1;
		} 
		else if (steeringMode == 1) 
		{
			TiltArrowSteer.image.sprite = Steer;
			// Cleared here so that tilt and wheel steering are never enabled together.
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			steeringMode = 2;
		}
		else if (steeringMode == 2) 
		{
			TiltArrowSteer.image.sprite = Arrow;
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			steeringMode = 0;
		}

	}
}
