/*
 * Runs the settings screen, which has three switches stored in PlayerPrefs: music, sound effects,
 * and touch versus gyro control. Start applies the stored values to the switch graphics and the
 * camera. Each click flips one pref and applies it again. Back and Escape both return to the
 * screen recorded in the "Back" pref by whichever screen opened settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen : MonoBehaviour
{
    public GameObject _goMusicTrigger;
    public GameObject _goSfxTrigger;
    public GameObject _goControl;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        SetMusic();
        SetSfx();
        SetControl();
        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_TOP_AD, null, null, null);
    }
    public void OnBtnClick(GameObject goButton)
    {
        string name = goButton.name;
        if (name == "SoundBtn")
        {
            // A value of 0 becomes 1, and any other value becomes 0, so the pref always holds 0 or
            // 1 after a click.
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                PlayerPrefs.SetInt("Music", 1);
            }
            else
                PlayerPrefs.SetInt("Music", 0);
            SetMusic();
            // Music starts or stops at once, because PlayMenuBackGround checks the new "Music"
            // value.
            Soundhandler.Instance.PlayMenuBackGround();

        }
        if (name == "SfxBtn")
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                PlayerPrefs.SetInt("Sound", 1);
            }
            else
                PlayerPrefs.SetInt("Sound", 0);
            SetSfx();
        }
        if (name == "Control")
        {
            if(PlayerPrefs.GetInt("Control") == 0)
            {
                PlayerPrefs.SetInt("Control", 1);
            }
            else
                PlayerPrefs.SetInt("Control", 0);
            SetControl();
            Debug.Log(PlayerPrefs.GetInt("Control"));
        }
        if (name == "Back")
        {
            // The "Back" values are 1 for the menu, 2 for gun selection, 3 for pause and 4 for
            // game over; any other value leaves this screen open.
            switch (PlayerPrefs.GetInt("Back"))
            {
                case 1:
                    UIHandler.ShowScreen("MenuScreen");
                    break;
                case 2:
                    UIHandler.ShowScreen("GunSelectionScreen");
                    break;
                case 3:
                    UIHandler.ShowScreen("PauseScreen");
                    break;
                case 4:
                    UIHandler.ShowScreen("GameOverScreen");
                    break;
            }
        }
    }
    void SetMusic()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            // The knob slides over 0.1 s to x 0.23 when off or 1.07 when on, at a fixed y of 1.94.
            iTween.MoveTo(_goMusicTrigger, iTween.Hash("x", 0f + 0.23f, "y", 0f + 1.94f, "z", _goMusicTrigger.transform.position.z, "time", .1f));
        }
        else
            iTween.MoveTo(_goMusicTrigger, iTween.Hash("x", 0.07f+1f, "y", 0f+1.94f, "z", _goMusicTrigger.transform.position.z, "time", .1f));
    }
    void SetSfx()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // Same two X stops as the music switch, but the knob keeps its current Y and Z.
            iTween.MoveTo(_goSfxTrigger, iTween.Hash("x", 0f + 0.23f, "y", _goSfxTrigger.transform.position.y, "z", _goSfxTrigger.transform.position.z, "time", .1f));
        }
        else
            iTween.MoveTo(_goSfxTrigger, iTween.Hash("x", 0.07f + 1f, "y", _goSfxTrigger.transform.position.y, "z", _goSfxTrigger.transform.position.z, "time", .1f));
    }       
    void SetControl()
    {
        if(PlayerPrefs.GetInt("Control") == 0)
        {
            _goControl.GetComponent<Text>().text = "TOUCH";
            // Besides the label, this switches the camera between touch and gyro input through its
            // mbbyroScope flag.
            Camera.main.GetComponent<CamaraScripts>().mbbyroScope = false;
        }
        else
        {
            _goControl.GetComponent<Text>().text = "GYRO";
            Camera.main.GetComponent<CamaraScripts>().mbbyroScope = true;
        }
    }
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (PlayerPrefs.GetInt("Back"))
            {
                case 1:
                    UIHandler.ShowScreen("MenuScreen");
                    break;
                case 2:
                    UIHandler.ShowScreen("GunSelectionScreen");
                    break;
                case 3:
                    UIHandler.ShowScreen("PauseScreen");
                    break;
                case 4:
                    UIHandler.ShowScreen("GameOverScreen");
                    break;
            }
        }
    }
}
