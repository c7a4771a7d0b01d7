/*
 * Game-over screen: Start fills labels with the run's score, accuracy and coins from the main
 * camera's PlayerGun, along with the stored level high score and coin total, then shows either a
 * rate prompt or a full-screen ad. Buttons go to the menu, settings or shop, or restart by
 * unloading and reloading the game through GameManager; Escape also restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : MonoBehaviour {
    public GameObject _goScore;
	public GameObject _goAccuracy;
	public GameObject _goHighScore;
	public GameObject _goCoin;
	public GameObject _goMoney;

    private GameManager mGameManager;
	// Use this for initialization
	void Start () 
	{
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        _goHighScore.GetComponent<Text>().text = PlayerPrefs.GetFloat("HighScore" + PlayerPrefs.GetInt("Level")).ToString();
		_goScore.GetComponent<Text> ().text = Camera.main.GetComponentInChildren<PlayerGun>().miScore.ToString();
		_goAccuracy.GetComponent<Text> ().text = Camera.main.GetComponentInChildren<PlayerGun>().iAccuracy + "  %";
		_goCoin.GetComponent<Text> ().text = Camera.main.GetComponentInChildren<PlayerGun>().iMoney.ToString();
		_goMoney.GetComponent<Text> ().text = PlayerPrefs.GetInt("Coin").ToString();
        // RateCount counts game overs and is reset to 1 when it reaches 5, so from a fresh 0 the
        // prompt shows on the fifth game over and then on every fourth, with an ad on the others.
        PlayerPrefs.SetInt("RateCount", PlayerPrefs.GetInt("RateCount") + 1);
        if (PlayerPrefs.GetInt("RateCount") == 5)
        {
            PlayerPrefs.SetInt("RateCount", 1);
            UnityInteractor.Send(eInteractionType.eSHOW_RATE_POPUP , null, null, null);
        }
        else
        {
            UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        }
		UnityInteractor.Send (eInteractionType.eHIDE_BANNER_AD, null, null, null);
        // Found by name, so restarting needs a GameObject named GameManager.
        mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	public  void OnBtnClick( GameObject goButton )
	{
		string sGameObjectname = goButton.name;
		Debug.Log("===Button Clicked Name == " + sGameObjectname);
		if( sGameObjectname =="Menu")
		{
			UIHandler.ShowScreen("MenuScreen");
		}

        if (sGameObjectname == "ReStart")
        {
            mGameManager.UnloadGame();
            mGameManager.LoadGame();
            UIHandler.ShowScreen("HudScreen");
        }

		if (sGameObjectname == "Settings")
		{
			PlayerPrefs.SetInt ("Back",4);
			UIHandler.ShowScreen("SettingScreen");
		}

		if( sGameObjectname == "Money" )
		{
			
			UIHandler.ShowScreen("ShopScreen");
			// ShopBack 3 makes the shop's Back button return to this screen.
			PlayerPrefs.SetInt("ShopBack",3);
		}



	}
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            mGameManager.UnloadGame();
            mGameManager.LoadGame();
            UIHandler.ShowScreen("HudScreen");
        }

    }
}
