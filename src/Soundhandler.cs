/*
 * Plays every sound in the game through the main camera's single AudioSource, reached through a
 * static instance. Effects use PlayOneShot and play only when the "Sound" pref is 1. Menu and
 * gameplay music replace the source's clip and play only when "Music" is 1; otherwise the source
 * is stopped.
 */
using UnityEngine;

public class Soundhandler : MonoBehaviour
{

    public AudioClip _AudFireSound;
    public AudioClip _AudBottlebrkSound;
    public AudioClip _AudMenubgSoung;
    public AudioClip _AudGamePlaySound;
    public
    AudioClip _AudGunReload;
    public AudioClip _AudAlarm;
    public AudioClip _AudButton;
    public AudioClip _AudEmptyBullet;

    /// <summary>
    /// Set in Awake to whichever instance woke last, and null before any Awake has run.
    /// </summary>
    public static Soundhandler mInstance;

    public static Soundhandler Instance
    {
        get
        {
            return mInstance;
        }

    }
	// Use this for initialization
	void Awake () {

        mInstance = this;
	}

    // Update is called once per frame
    void Update () {
		
	}
    public void PLayFireSound()
    {
        // Sound effects are off unless "Sound" is exactly 1, so they stay silent until the player
        // turns them on.
        if(PlayerPrefs.GetInt("Sound") == 1)
        Camera.main.GetComponent<AudioSource>().PlayOneShot(_AudFireSound);
    }
    public void PlayEmptySound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            Camera.main.GetComponent<AudioSource>().PlayOneShot(_AudEmptyBullet);
    }
    public void PLayBottleSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            Camera.main.GetComponent<AudioSource>().PlayOneShot(_AudBottlebrkSound);
    }
    public void PLayReloadGun()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            Camera.main.GetComponent<AudioSource>().PlayOneShot(_AudGunReload);
    }
    public void PLayAlarmSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            Camera.main.GetComponent<AudioSource>().PlayOneShot(_AudAlarm);
    }
    public void PlayButtonSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
            Camera.main.GetComponent<AudioSource>().PlayOneShot(_AudButton);
    }
    public void PLayBackGroundSound()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            // Assigning the clip and calling Play restarts the music from the beginning each time.
            Camera.main.GetComponent<AudioSource>().clip = _AudGamePlaySound;
            Camera.main.GetComponent<AudioSource>().Play();
        }
        else
            Camera.main.GetComponent<AudioSource>().Stop();
        
    }
    public void PlayMenuBackGround()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            Camera.main.GetComponent<AudioSource>().clip = _AudMenubgSoung;
            Camera.main.GetComponent<AudioSource>().Play();
        }
        else
            Camera.main.GetComponent<AudioSource>().Stop();
    }
}
