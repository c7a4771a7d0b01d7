/*
 * Starts loading the GamePlay scene asynchronously one second after start and writes default
 * preferences on the first run.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	public GameObject _goLoadingProgress;

	float fProgress;
	int iValSet = 4;

	AsyncOperation async;

	// Use this for initialization
	void Start () {
		Invoke("LoadGame", 1.0f);

		// FirstTime stays 1 once set, so these defaults are written only when it is unset.
		if (PlayerPrefs.GetInt ("FirstTime") != 1)
		{
			PlayerPrefs.SetInt ("DailyBonus", 1);
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetInt ("RateCount", iValSet);
			PlayerPrefs.SetInt ("FirstTime", 1);
			PlayerPrefs.SetInt ("Music", 1);
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("Control", 0);
		}

		if (PlayerPrefs.GetInt ("Music") == 1)
		{
			Camera.main.GetComponent<AudioSource>().Play ();
		}
	}

	void LoadGame()
	{
		async = Application.LoadLevelAsync ("GamePlay");
	}

	void Update()
	{
		// async stays null until LoadGame runs after the delay.
		if (async != null)
		{
			fProgress = async.progress;
			_goLoadingProgress.GetComponent<LoadingProgressBar>()._fProgressValue = fProgress;
		}
	}
}
