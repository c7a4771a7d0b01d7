/*
 * Creates the sound handler once in Awake, turns on the gyroscope and a 60 fps target in Start,
 * and creates or destroys one gameplay handler through LoadGame and UnloadGame.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	// Use this for initialization

	public GameObject _goGameplahandler;
	public GameObject _goSoundHandler;

	GameObject mgoGameplayHandler;
	GameObject mgoSoundHandler;


	void Awake()
	{
		mgoSoundHandler = Instantiate(_goSoundHandler);
	}


	void Start () 
	{
		Input.gyro.enabled = true;

		Application.targetFrameRate = 60;
		
	}
	#region LoadingGamePlay

	public void LoadGame()
	{

        mgoGameplayHandler = Instantiate(_goGameplahandler);
	}

	#endregion

	#region UnloadingGamePlay
	
	public void UnloadGame()
	{

		if(mgoGameplayHandler != null)
		{

			Destroy (mgoGameplayHandler);

			// Clearing the reference lets a repeated UnloadGame do nothing.
			mgoGameplayHandler = null;

		}
	}
	
	#endregion

}
