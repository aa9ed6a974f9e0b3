using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

	public Sprite SoundOn, SoundOff;
	public Button Sound;
	public AudioMixer audio;
	bool isSoundOn = true;

	void Awake()
	{
		// Clears any near-zero scale left from a pause.
		Time.timeScale = 1;
		// Saved "Sound" is 1 when muted and 2 when on; an unsaved 0 keeps the mixer and the button
		// as set.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			audio.SetFloat ("Music", -80);
			Sound.image.sprite = SoundOff;
			isSoundOn = false;
		} 
		else if (PlayerPrefs.GetInt ("Sound") == 2) {
			audio.SetFloat ("Music", 0);
			Sound.image.sprite = SoundOn;
			isSoundOn = true;
		}
	}

	public void musicOnff(){

		if (isSoundOn == true) {

			audio.SetFloat ("Music", -80);
			Sound.image.sprite = SoundOff;
			isSoundOn = false;
			PlayerPrefs.SetInt ("Sound", 1);
		} else {
			audio.SetFloat ("Music", 0);
			Sound.image.sprite = SoundOn;
			isSoundOn = true;
			PlayerPrefs.SetInt ("Sound", 2);
		}

	}
	// Use this for initialization
	void Start () {
		// The mixer drops what Awake sets, so a saved choice is applied to it again here.
		if (PlayerPrefs.GetInt ("Sound") != 0) {
			audio.SetFloat ("Music", isSoundOn ? 0 : -80);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
