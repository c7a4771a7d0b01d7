/*
 * Keeps a single UI screen instance alive. Awake creates the first prefab in the list, and
 * ShowScreen replaces it with the prefab whose name matches, through a static handle to the
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHandler : MonoBehaviour {
	
	public List<GameObject>	_lsUIList	= new List<GameObject>();

	GameObject mgoCurrentScreen;

	static UIHandler mUIHandler;

	// Use this for initialization
	void Awake()
	{
		mUIHandler = this;

		if (mgoCurrentScreen != null)
		{
			Destroy (mgoCurrentScreen);
		}
		mgoCurrentScreen	= Instantiate (_lsUIList [0]);
	}

	public static void ShowScreen(string str)
	{
		mUIHandler.DisplayScreen (str);
	}

	void DisplayScreen(string str)
	{
		for (int a = 0; a < _lsUIList.Count; ++a)
		{
			// If no name matches, the current screen is kept.
			if (_lsUIList[a].gameObject.name == str)
			{
				if (mgoCurrentScreen != null)
				{
					Destroy (mgoCurrentScreen);
				}
				mgoCurrentScreen	= Instantiate (_lsUIList [a]);
			}
		}
	}
}
