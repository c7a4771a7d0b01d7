/*
 * Drives the gun-selection menu, where the player picks one of three guns and may unlock the
 * second or third by spending saved coins. The chosen gun number, the coin total and the unlock
 * flags are all kept in PlayerPrefs, so other screens and later sessions see the same values. Each
 * click writes the gun number first, then refreshes the stat bars and the glow marker from that
 * stored value. Unlocking deducts coins, then re-runs DisplayCoin and Purchase so the total and
 * the lock icons match the new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSelectionScreen : MonoBehaviour
{
    public GameObject _goGunname;
    public GameObject _goAccuracy;
    public GameObject _goPower;
    public GameObject _goStability;
    public GameObject _goGlowEffect;
    public GameObject _goGunSpec;
    public GameObject _goGun1;
    public GameObject _goGun2;
    public GameObject _goGun3;
    public GameObject _goCoin;
    public GameObject _goLocked1;
    public GameObject _goLocked2;
    public GameObject _go5000;
    public GameObject _go10000;
    public Transform _Light;


    /// <summary>
    /// In-memory copy of the "Coin" pref, read once in Start and then used for the unlock price
    /// checks.
    /// </summary>
    int miTotalCoin;
    int IgunNo;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        // Each time the screen starts, the selection is reset to gun 1, and the name text is set
        // to match it.
        PlayerPrefs.SetInt("GunNO", 1);
        _goGunname.GetComponent<Text>().text = "REVOLVER";
        _Light = Camera.main.GetComponent<CamaraScripts>().Gamelight;
        _Light.position = new Vector3(0.0f, 0.0f, 0.0f);
        _Light.eulerAngles = new Vector3(30.0f, 0.0f, 0.0f);
        SetConfigValues();
        SetGlow();
        DisplayCoin();
        // Both the label and this cache read the same "Coin" pref, so the order of these two calls
        // does not matter.
        miTotalCoin = PlayerPrefs.GetInt("Coin");
        // Shows or hides the lock sprites and price tags from the stored unlock flags.
        Purchase();
        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);
    }
    public void OnBtnClick(GameObject goButton)
    {
        string name = goButton.name;
        if (name == "GUN1")
        {
            PlayerPrefs.SetInt("GunNO", 1);
            _goGunSpec.GetComponent<Text>().text = "it can make your score :  X1";
            _goGunname.GetComponent<Text>().text = "REVOLVER";
            SetConfigValues();
            SetGlow();
        }
        if (name == "GUN2")
        {
         
            // The gun number is stored before the unlock check, so it holds 2 whether the gun is
            // bought, already owned, or the shop opens.
            PlayerPrefs.SetInt("GunNO", 2);
            _goGunname.GetComponent<Text>().text = "M-80";
            _goGunSpec.GetComponent<Text>().text = "it can make your score :  X2";
            SetConfigValues();
            SetGlow();
            // PlayerPrefs.GetInt returns 0 for a key that was never set, so gun 2 counts as locked
            // until "Availabe2" is written as 1.
            if (PlayerPrefs.GetInt("Availabe2") != 1)
            {
                if (miTotalCoin < 5000)
                {
                    // With fewer than 5000 coins the shop opens, and "ShopBack" records that it
                    // was opened from this screen.
                    UIHandler.ShowScreen("ShopScreen");
                    PlayerPrefs.SetInt("ShopBack", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Availabe2", 1);
                    // The pref and the cache are reduced together; with 7000 coins both become
                    // 2000, and DisplayCoin shows the stored value.
                    PlayerPrefs.SetInt("Coin", miTotalCoin - 5000);
                    miTotalCoin -= 5000;
                    DisplayCoin();
                    Purchase();
                }
            }
        }
        if (name == "GUN3")
        {
            PlayerPrefs.SetInt("GunNO", 3);
            _goGunSpec.GetComponent<Text>().text = "it can make your score :  X3";
            _goGunname.GetComponent<Text>().text = "UMP-45";
            SetConfigValues();
            SetGlow();
            if (PlayerPrefs.GetInt("Availabe3") != 1)
            {
                // Same flow as gun 2 but with a price of 10000; with 12500 coins the total becomes
                // 2500 and "Availabe3" is set to 1.
                if (miTotalCoin < 10000)
                {
                    UIHandler.ShowScreen("ShopScreen");
                    PlayerPrefs.SetInt("ShopBack", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Availabe3", 1);
                    PlayerPrefs.SetInt("Coin", miTotalCoin - 10000);
                    miTotalCoin -= 10000;
                    DisplayCoin();
                    Purchase();
                }
            }
        }
        if (name == "Back")
        {
            UIHandler.ShowScreen("MenuScreen");
        }
        if (name == "Money")
        {
            UIHandler.ShowScreen("ShopScreen");
            PlayerPrefs.SetInt("ShopBack", 1);
        }
        if (name == "Settings")
        {
            // Tells SettingsScreen that its Back button should return here (value 2).
            PlayerPrefs.SetInt("Back", 2);
            UIHandler.ShowScreen("SettingScreen");
        }
        if (name == "Play")
        {
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(false);
            // The current game is unloaded before a new one is loaded, so play always starts from
            // a fresh load.
            GameObject.Find("GameManager").GetComponent<GameManager>().UnloadGame();
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadGame();
            UIHandler.ShowScreen("HudScreen");
        }
    }
    void SetConfigValues()
    {
        // Fills the three stat bars for the stored gun; any number other than 1 to 3 leaves the
        // bars as they were.
        switch (PlayerPrefs.GetInt("GunNO"))
        {
            case 1:
                _goAccuracy.GetComponent<ProgressBar>()._fProgressValue = 15.000001f;
                _goPower.GetComponent<ProgressBar>()._fProgressValue = 10;
                _goStability.GetComponent<ProgressBar>()._fProgressValue = 20;
                break;

            case 2:
                _goAccuracy.GetComponent<ProgressBar>()._fProgressValue = 20;
                _goPower.GetComponent<ProgressBar>()._fProgressValue = 25;
                _goStability.GetComponent<ProgressBar>()._fProgressValue = 27.5f;
                break;

            case 3:
                _goAccuracy.GetComponent<ProgressBar>()._fProgressValue = 27.5f;
                _goPower.GetComponent<ProgressBar>()._fProgressValue = 35;
                _goStability.GetComponent<ProgressBar>()._fProgressValue = 37.5f;
                break;
           
        }
    }
    void SetGlow()
    {
        // Moves the glow 0.09 above the selected gun. X comes from that gun, while Y is always
        // taken from gun 1, which places the marker on gun 1's row.
        switch (PlayerPrefs.GetInt("GunNO"))
        {
            case 1:
                _goGlowEffect.transform.position = new Vector3(_goGun1.transform.position.x, _goGun1.transform.position.y + 0.09f, 0);
                break;

            case 2:
                _goGlowEffect.transform.position = new Vector3(_goGun2.transform.position.x, _goGun1.transform.position.y + 0.09f, 0);
                break;

            case 3:
                _goGlowEffect.transform.position = new Vector3(_goGun3.transform.position.x, _goGun1.transform.position.y + 0.09f, 0);
                break;

        }
    }

    void DisplayCoin()
    {
        _goCoin.GetComponent<Text>().text = PlayerPrefs.GetInt("Coin").ToString();
       
    }
    void Purchase()
    {
        // The "Availabe3" flag controls _goLocked2 and _go10000 (gun 3); "Availabe2" controls
        // _goLocked1 and _go5000 (gun 2).
        if(PlayerPrefs.GetInt("Availabe3") == 1)
        {
            _goLocked2.GetComponent<SpriteRenderer>().enabled = false;
            _go10000.SetActive(false);
        }
        else
        {
            _goLocked2.GetComponent<SpriteRenderer>().enabled = true;
            _go10000.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Availabe2") == 1)
        {
            _goLocked1.GetComponent<SpriteRenderer>().enabled = false;
            _go5000.SetActive(false);
        }
        else
        {
            _goLocked1.GetComponent<SpriteRenderer>().enabled = true;
            _go5000.SetActive(true);
        }

    }
    void LateUpdate()
    {
        // Escape returns to the main menu without any other change to state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIHandler.ShowScreen("MenuScreen");
        }
    }
}
