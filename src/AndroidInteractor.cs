/*
 * Forwards requests to a static Java Send method, passing the current Unity activity with a
 * numeric request type, an id and a value.
 */
using UnityEngine;

public class AndroidInteractor {

	public static AndroidJavaClass 	interactor 						= new AndroidJavaClass("com.bratelingames.unityandroid.Interactor");
	public static AndroidJavaClass 	unityPlayer 					= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	public static AndroidJavaObject activity 						= unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

	public static void Send(int iReqType, string strId, string strVal)
	{
		interactor.CallStatic("Send", activity, iReqType, strId, strVal);
	}
}
