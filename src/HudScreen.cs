/*
 * Runs the in-game HUD: each frame it shows the score and the remaining time from the PlayerGun
 * under the main camera. Once the pointer exists, it also shows the bullet count and a reload
 * sign. Setup that needs the gun pointer waits 0.1 s. The trigger object this screen creates is
 * destroyed together with the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudScreen : MonoBehaviour
{
    public GameObject _goScore;
    public GameObject _goTimer;
    public GameObject _goBulletNo;
    public GameObject _Reload;
    public GameObject _goTrigger;
    GameObject mgoTrigger;
    public bool mbReloadBtn;
    GameObject mgoPlayer;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        Soundhandler.Instance.PLayBackGroundSound();
        // The delay allows the camera's "Pointer(Clone)" child to be created before it is looked
        // up.
        Invoke("AccessAfterDelay", 0.1f);
    }
    void AccessAfterDelay()
    {
        // mgoPlayer stays null until this runs, and LateUpdate skips the bullet and reload display
        // until then.
        mgoPlayer = GameObject.Find("Main Camera/Pointer(Clone)");
        mgoTrigger = Instantiate(_goTrigger);
        // The gun receives the trigger instance created here; OnDestroy removes that same
        // instance.
        Camera.main.GetComponentInChildren<PlayerGun>().HudManager = mgoTrigger;
        // The analytics label joins the text and the level number, for example "Game Play3" for
        // level 3.
        UnityInteractor.Send(eInteractionType.eGOOGLE_ANALYTICS, string.Empty, "Game Play" + PlayerPrefs.GetInt("Level"), null);
        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_BOTTOM_AD, null, null, null);
    }
    public void OnBtnClick(GameObject goButton)
    {
        string name = goButton.name;
        if (name == "Pause")
        {
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(true);
            UIHandler.ShowScreen("PauseScreen");
        }
    }
  
    void LateUpdate()
    {
        DisplayScoring();
        if(mgoPlayer != null)
        {
            DisplayBullet();
            ReloadSign();
        }
      
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(true);
            UIHandler.ShowScreen("PauseScreen");
        }
    }
    void DisplayScoring()
    {
        _goScore.GetComponent<Text>().text = Camera.main.GetComponentInChildren<PlayerGun>().miScore.ToString();
        // The timer is shown with one decimal, so 12.36 is displayed as "12.4".
        _goTimer.GetComponent<Text>().text = Camera.main.GetComponentInChildren<PlayerGun>().mfGameOverTimer.ToString("0.0");
    }

    void DisplayBullet()
    {
            _goBulletNo.GetComponent<Text>().text = mgoPlayer.GetComponent<PlayerGun>().ibulletCount.ToString();
    }
    void ReloadSign()
    {
        // The reload sprite is visible only when the bullet count is exactly 0.
        if (mgoPlayer.GetComponent<PlayerGun>().ibulletCount == 0)
        {
            _Reload.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            _Reload.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    void OnDestroy()
    {
        Destroy(mgoTrigger);
    }
  
}
