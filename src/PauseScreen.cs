/*
 * Runs the pause menu, which shows a full-screen ad and a top banner when it opens. Resume and
 * Escape both call the camera's OnMouseButtonClick with false and return to the HUD. Restart
 * unloads and reloads the game before returning to the HUD. Settings records this screen as the
 * place to return to.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_TOP_AD, null, null, null);
    }
    public void OnBtnClick(GameObject goButton)
    {
        string name = goButton.name;
        if (name == "Resume")
        {
            // Resume passes the opposite flag to the one HudScreen passes when pausing.
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(false);
            UIHandler.ShowScreen("HudScreen");
        }
        if (name == "Menu")
        {
            // Menu switches screens without calling the camera or unloading the game.
            UIHandler.ShowScreen("MenuScreen");
        }
        if (name == "ReStart")
        {
       
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(false);
            // The same unload-then-load order as the Play button on gun selection.
            GameObject.Find("GameManager").GetComponent<GameManager>().UnloadGame();
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadGame();
            UIHandler.ShowScreen("HudScreen");
        }
        if (name == "Settings")
        {
            // Back = 3 makes SettingsScreen return to the pause menu.
            PlayerPrefs.SetInt("Back", 3);
            UIHandler.ShowScreen("SettingScreen");
        }
    }
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(false);
            UIHandler.ShowScreen("HudScreen");
        }
    }
}
