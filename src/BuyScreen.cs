/*
 * Coin shop screen: pack buttons record a pack number and coin amount, then ask the native layer
 * for an in-app purchase, and OnCallBack parses the reply, credits coins and marks ads removed. A
 * free-cash button requests a rewarded video worth 500 coins through the same callback. Back and
 * Escape return to the screen named by the ShopBack preference, which the opening screen sets
 * before showing the shop. Coins live in PlayerPrefs, and the coin label is rewritten after each
 * change.
 */
using UnityEngine;
using UnityEngine.UI;


public class BuyScreen : MonoBehaviour {

	/// <summary>
	/// Coins credited by OnBuySucceed; the last pack button pressed sets it, and it keeps that
	/// value until another pack button is pressed.
	/// </summary>
	private int miCoin;
    private int iPackNo;
	public GameObject _goCointext;
    public GameObject _goRemoveAds;
	
	void  Start () 
	{
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
		_goCointext.GetComponent<Text>().text = PlayerPrefs.GetInt("Coin").ToString();
        SetRemoveAds();
        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);

        
	}
	public void OnBtnClick( GameObject goButton )
	{
		string sGameObjectname = goButton.name;
		Debug.Log("===Button Clicked Name == " + sGameObjectname);

        if (sGameObjectname == "1_Doller")
        {
           
            iPackNo = 1;
            miCoin = 1000;
            CoinCollection();
          

        }
        if(sGameObjectname == "2_Doller")
        {
            iPackNo = 2;
            miCoin = 2500;
            CoinCollection();
           
        }
        if (sGameObjectname == "3_Doller")
        {
            iPackNo = 3;
            miCoin = 4000;
            CoinCollection();
           
        }
        if (sGameObjectname == "4_Doller")
        {
            iPackNo = 4;
            miCoin = 6000;
            CoinCollection();
           
        }
        if (sGameObjectname == "5_Doller")
        {
           
            iPackNo = 5;
            miCoin = 8000;
            
            CoinCollection();
           
        }
       
		
		if( sGameObjectname == "Back" )
		{
            // ShopBack values 1 to 4 pick the screen that opened the shop; any other value leaves
            // this screen showing.
            switch (PlayerPrefs.GetInt("ShopBack"))
            {
                case 1: UIHandler.ShowScreen("GunSelectionScreen");
                    break;
                case 2: UIHandler.ShowScreen("ExtraTimeScreen");
                    break;
				case 3: UIHandler.ShowScreen("GameOverScreen");
					break;
                case 4: UIHandler.ShowScreen("MenuScreen");
                    break;
            }
		}
        else if ( sGameObjectname == "FreeCash" )
        {
            UnityInteractor.Send(eInteractionType.eSHOW_VIDEO_AD, null, null, OnCallBack);
        }
	}

    void SetRemoveAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            _goRemoveAds.GetComponent<Text>().text = string.Empty;
        }
    }
    void CoinCollection()
    {
        // The pack number is sent one higher, e.g. "2_Doller" sends "3", and the reply comes back
        // through OnCallBack.
        UnityInteractor.Send(eInteractionType.eIN_APP_PURCHASE, string.Empty + (iPackNo+1), null, OnCallBack);
    }
    void OnCallBack(string str)
    {
        Debug.Log(str);
        // Expects a reply shaped "Kind,Id,TRUE" or "Kind,Id,FALSE"; a reply with fewer than three
        // fields makes the indexing below throw.
        string[] parts = str.Split(',');

        if (parts[0] == "InApp" || parts[0] == "Restored")
        {
            if (parts[2] == "TRUE")
            {
                // Any accepted id credits the miCoin of the last pack pressed, and the first
                // success also sets RemoveAds, hides the banner and clears the label.
                if (parts[1] == "1" || parts[1] == "2" || parts[1] == "3" || parts[1] == "4" || parts[1] == "5" || parts[1] == "6")
                {
                    OnBuySucceed();

                    if (PlayerPrefs.GetInt("RemoveAds") != 1)
                    {
                        PlayerPrefs.SetInt("RemoveAds", 1);
                        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);
                        SetRemoveAds();
                    }
                }

            }
        }

        if (parts[0] == "VideoAd")
        {
            // A completed video reports id 0 with TRUE and adds a flat 500 coins.
            if (parts[2] == "TRUE" && parts[1] == "0")
            {
                PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 500);
                _goCointext.GetComponent<Text>().text = PlayerPrefs.GetInt("Coin").ToString();
            }
            if (parts[2] == "FALSE")
            {
                Debug.Log("NO Ads PoUp");
            }
        }

    }
    public void OnBuySucceed()
    {
        PlayerPrefs.SetInt("Coin", (PlayerPrefs.GetInt("Coin") + miCoin));
        _goCointext.GetComponent<Text>().text = PlayerPrefs.GetInt("Coin").ToString();
    }
	void LateUpdate()
	{
		// Escape does the same as the Back button.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			switch (PlayerPrefs.GetInt ("ShopBack")) {
			case 1: UIHandler.ShowScreen ("GunSelectionScreen");
				break;
            case 2: UIHandler.ShowScreen("ExtraTimeScreen");
                break;
            case 3: UIHandler.ShowScreen("GameOverScreen");
                break;
            case 4: UIHandler.ShowScreen("MenuScreen");
                break;
			}
		}
	}


}
