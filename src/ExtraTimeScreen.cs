/*
 * Offers 20 more seconds of play after time runs out, priced from a stored purchase count. Yes
 * pays and resumes the HUD when there are enough coins, and otherwise opens the shop with ShopBack
 * 2 so that Back returns here. No and Escape end the run: they show the game-over screen, submit
 * the score and raise the level's high score if it was beaten.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraTimeScreen : MonoBehaviour {
	public GameObject _GoText;
	public GameObject _goMoney;
	int miAmount;
	int miTotalCoin;
    float fScore;
	// Use this for initialization
	void Start () {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDcamara").GetComponent<Camera>();
        // The price grows with each purchase: AmountTime 2 costs 2000 coins, and buying raises it
        // to 3000 next time; an AmountTime of 0 makes the offer free.
        miAmount = PlayerPrefs.GetInt("AmountTime") * 1000;
		miTotalCoin = PlayerPrefs.GetInt ("Coin");
		CoinDisplay ();
		DisplayTimeExtra ();
        // The score is captured once here and reused by both No and Escape.
        fScore = Camera.main.GetComponentInChildren<PlayerGun>().miScore;
        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
	}
	public void OnBtnClick( GameObject goButton )
	{
		string sGameObjectname = goButton.name;
		
		if( sGameObjectname == "Yes" )
		{
			if (miAmount <= miTotalCoin) {
				PlayerPrefs.SetInt ("AmountTime", PlayerPrefs.GetInt ("AmountTime") + 1);
				PlayerPrefs.SetInt ("Coin", (miTotalCoin - miAmount));
				CoinDisplay ();
				Camera.main.GetComponent<CamaraScripts> ().OnMouseButtonClick (false);
				// Resets the run's game-over countdown to the 20 seconds named in the offer.
				Camera.main.GetComponentInChildren<PlayerGun> ().mfGameOverTimer = 20f;
				UIHandler.ShowScreen ("HudScreen");
			} else {
				
				UIHandler.ShowScreen("ShopScreen");
				
				PlayerPrefs.SetInt("ShopBack",2);
			}
		}
		
		if( sGameObjectname == "No")
		{
			UIHandler.ShowScreen("GameOverScreen");
            UnityInteractor.Send(eInteractionType.eSUBMIT_SCORE, string.Empty + PlayerPrefs.GetInt("Level"), string.Empty + fScore, null);


            // High scores are stored per level, e.g. under the key "HighScore2" for level 2.
            if (fScore > PlayerPrefs.GetFloat("HighScore" + PlayerPrefs.GetInt("Level")))
            {
                PlayerPrefs.SetFloat("HighScore" + PlayerPrefs.GetInt("Level"), fScore);
            }
		}
		
		if(sGameObjectname == "Money")
		{
            UIHandler.ShowScreen("ShopScreen");
            PlayerPrefs.SetInt("ShopBack", 2);
		}
	}
	void DisplayTimeExtra()
	{
		_GoText.GetComponent<Text> ().text = " Do you want to play 20 seconds more for "+ miAmount + " "+" Coins?" ;
	}
	void CoinDisplay()
	{
		_goMoney.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coin").ToString (); 
	}
	void LateUpdate()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{

            UIHandler.ShowScreen("GameOverScreen");
            UnityInteractor.Send(eInteractionType.eSUBMIT_SCORE, string.Empty + PlayerPrefs.GetInt("Level"), string.Empty + fScore, null);


            if (fScore > PlayerPrefs.GetFloat("HighScore" + PlayerPrefs.GetInt("Level")))
            {
                PlayerPrefs.SetFloat("HighScore" + PlayerPrefs.GetInt("Level"), fScore);
            }
		}
	}
}
