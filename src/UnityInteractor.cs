/*
 * Sends typed requests to Android and survives scene loads. Every ad type is dropped when
 * RemoveAds is 1, and full-screen ads are throttled to one per time gap.
 */
using UnityEngine;

public class UnityInteractor : MonoBehaviour {
	
	public delegate void 		CallBackDel(string strVal);
	public CallBackDel 			callBack;

	public float 				_fTimeGapForEachAd;

	static UnityInteractor 		mUnityInteractor;

	float						fTime 									= 0.0f;

	bool 						mbShowAd								= true;

    // Use this for initialization
	void Awake()
	{
	    DontDestroyOnLoad(gameObject);
		mUnityInteractor 					= this;
	}

	public static void Send(eInteractionType reqType, string strId = null, string strValue = null,
	                        CallBackDel callBackFunc = null)
	{
		// Each call replaces the stored callback, even with null.
		mUnityInteractor.callBack 			= callBackFunc;

		if (reqType == eInteractionType.eSHOW_FULL_SCREEN_AD ||
		    reqType == eInteractionType.eSHOW_BANNER_BOTTOM_AD ||
		    reqType == eInteractionType.eSHOW_BANNER_TOP_AD) {
			if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
				return;
			} else if (reqType == eInteractionType.eSHOW_FULL_SCREEN_AD) {
				if (!mUnityInteractor.mbShowAd)
					return;
				mUnityInteractor.mbShowAd					= false;
			}
		}

		AndroidInteractor.Send ((int)reqType, strId, strValue);
	}

	void Update()
	{
		// The timer runs only while full-screen ads are blocked. With a 30-second gap, the next
		// one is allowed about 30 seconds after the last.
		if (!mbShowAd)	fTime 								+= Time.deltaTime;
		if (fTime >= _fTimeGapForEachAd)
		{
			mbShowAd										= true;
			fTime 											= 0.0f;
		}
	}

	public void CallBackReceiver(string strVal)
	{
		// Invokes the callback stored by the most recent Send.
		callBack (strVal);
	}
}
