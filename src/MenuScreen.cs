/*
 * Runs the main menu: it shows the coin total, places a glow on the stored level, and starts the
 * menu music. Level buttons store the chosen level, unload any running game and open gun
 * selection. Other buttons open settings, the shop, more games or the leaderboard, and record
 * where settings and the shop should return to. Escape asks for confirmation once and quits the
 * app on a later press.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScreen : MonoBehaviour
{
    string BtnName;
    public GameObject _goGlowEffect;
    public GameObject _golevel1;
    public GameObject _golevel2;
    public GameObject _golevel3;
    public GameObject _golevel4;
    public GameObject _goText;
    int iQuit;
    /// <summary>
    /// Looked up once in Start; the level buttons use it to unload the current game.
    /// </summary>
    GameManager mGameManager;
	// Use this for initialization
	void Start () {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        _goText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coin").ToString();
        UnityInteractor.Send(eInteractionType.eGOOGLE_ANALYTICS, string.Empty, "Menu Screen", null);
        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);
        SetGlow();
        Soundhandler.Instance.PlayMenuBackGround();
        mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
    public void OnBtnClick(GameObject goButton)
    {
        string name = goButton.name;
        if(name == "Level1")
        {
            // The level is saved to PlayerPrefs, where HudScreen reads it for analytics and
            // SetGlow uses it to place the marker.
            PlayerPrefs.SetInt("Level", 1);
            mGameManager.UnloadGame();
            UIHandler.ShowScreen("GunSelectionScreen");
        }
        else if(name == "Level2")
        {
            PlayerPrefs.SetInt("Level", 2);
            mGameManager.UnloadGame();
            UIHandler.ShowScreen("GunSelectionScreen");
        }
        else if (name == "Level3")
        {
            PlayerPrefs.SetInt("Level", 3);
            mGameManager.UnloadGame();
            UIHandler.ShowScreen("GunSelectionScreen");
        }
        else if (name == "Level4")
        {
            PlayerPrefs.SetInt("Level", 4);
            mGameManager.UnloadGame();
            UIHandler.ShowScreen("GunSelectionScreen");
        }
        else if (name == "Settings")
        {
            // Back = 1 makes SettingsScreen return to this menu.
            PlayerPrefs.SetInt("Back", 1);
            UIHandler.ShowScreen("SettingScreen");
        }
        else if (name == "Money")
        {
            // ShopBack = 4 marks the shop as opened from the menu, whereas gun selection uses 1.
            PlayerPrefs.SetInt("ShopBack", 4);
            UIHandler.ShowScreen("ShopScreen");
        }
        else if (name == "MoreGames")
        {
            UnityInteractor.Send(eInteractionType.eMORE_GAMES, null, null, null);
        }
        else if (name == "LeaderBoard")
        {
            UnityInteractor.Send(eInteractionType.eSHOW_SCORE, null, null, null);
        }
    }
    void SetGlow()
    {
        // A level that was never stored reads as 0 and matches no case, so the glow stays where it
        // was placed in the scene.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                _goGlowEffect.transform.position = new Vector3(_golevel1.transform.position.x, _golevel1.transform.position.y + 0.09f, 0);
                break;

            case 2:
                _goGlowEffect.transform.position = new Vector3(_golevel2.transform.position.x, _golevel2.transform.position.y + 0.09f, 0);
                break;

            case 3:
                _goGlowEffect.transform.position = new Vector3(_golevel3.transform.position.x, _golevel3.transform.position.y + 0.09f, 0);
                break;
            case 4:
                // Level 4 takes its X from level 4 but its Y from level 3, so both glow positions
                // sit on level 3's row.
                _goGlowEffect.transform.position = new Vector3(_golevel4.transform.position.x, _golevel3.transform.position.y + 0.09f, 0);
                break;
        }
    }

    // Update is called once per frame
    void LateUpdate () {
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The first Escape sends a quit interaction with "0" or "1" picked at random, because
            // the upper bound of the integer Random.Range is excluded. Any later Escape quits the
            // app directly.
            if (iQuit < 1)
                UnityInteractor.Send(eInteractionType.eAPP_QUIT, string.Empty, "" + Random.Range(0, 2), null);
            else
                Application.Quit();
            iQuit++;
        }
	}
}
