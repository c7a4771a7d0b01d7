/*
 * Builds one gameplay session when it starts and tears it down when destroyed. Start runs in a set
 * order: GunSelection picks the weapon prefab from saved preferences, LoadContainer creates the
 * warehouse and the point the gun hangs from, LoadPlayer parents the player to the main camera and
 * the gun to that point and then places the camera, and LoadLevelManager builds the level.
 * OnDestroy destroys each stored object that is still set.
 */
using UnityEngine;

public class GameplayHandler : MonoBehaviour {

	// Use this for initialization

	public GameObject _goPlayer;

	public GameObject _goContainer;

	public GameObject _goGUn;

	public GameObject _goFlpoint;

	public GameObject _goWareHouse;
	
	public GameObject _goLevelManager;


	public GameObject[] _Weapons;

	public GameObject[] _Levels;

	GameObject Weapon;

	GameObject mgoPlayer;

	GameObject mgoContainer;

	GameObject mgoGun;


	GameObject mgoFlpoint;
	
	GameObject mgoWareHouse;

	GameObject mgoLevelManager;

	
	void Start () 
	{

        // Must run before LoadPlayer, which instantiates Weapon.
        GunSelection();

        // Creates mgoFlpoint, which LoadPlayer needs as the gun's parent.
        LoadContainer();

        LoadPlayer();
        
		LoadLevelManager();

		Input.multiTouchEnabled = true;



	}

	void LoadPlayer()
	{
		mgoPlayer = Instantiate(_goPlayer);

		mgoPlayer.transform.parent = Camera.main.transform;

		// The gun hangs from the point object, not the camera, so it moves only with that point.
		mgoGun = Instantiate(Weapon);

		mgoGun.transform.parent = mgoFlpoint.transform;

		Camera.main.gameObject.GetComponent<CamaraScripts>().SetCamaraposition();

        PlayerPrefs.SetInt("AmountTime",1);
	}

    void LoadContainer()
    {

        mgoWareHouse = Instantiate(_goWareHouse);

        mgoFlpoint = Instantiate(_goFlpoint);
    }

    void GunSelection()
    {

        // Index 0, the first weapon, is kept for any GunNO other than 1 to 3 and whenever gun 2 or
        // 3 is not marked available; for example GunNO 3 with Availabe3 at 0 gives index 0.
        int iGunNO = 0;

        if(PlayerPrefs.GetInt("GunNO") == 1)
        {

            iGunNO = 0;

        }

        else if(PlayerPrefs.GetInt("GunNO") == 2)
        {
            if(PlayerPrefs.GetInt("Availabe2") == 1)
            {

                iGunNO = 1;
            }
            else
            {
                iGunNO = 0;
            }
        }

        else if(PlayerPrefs.GetInt("GunNO") == 3)
        {
            if(PlayerPrefs.GetInt("Availabe3") == 1)
            {
               iGunNO = 2;
            }
            else
            {
                iGunNO = 0;
            }
        }

        Weapon = _Weapons[iGunNO];
    }


    void LoadLevelManager()
    {

        mgoLevelManager = Instantiate(_goLevelManager);

        // The level manager reads the level data right after creation, so obstacles exist from the
        // first frame.
        mgoLevelManager.GetComponent<LevelManager>().GenarateObstacle();
    }

    #region DestroyGameObjects

    void OnDestroy()
    {

        if(mgoPlayer != null)
        {
            Destroy(mgoPlayer);
            mgoPlayer = null;
            
        }
        
        if(mgoGun != null)
        {
            Destroy(mgoGun);
            mgoGun = null;
        }

        if(mgoWareHouse != null)
        {
            Destroy(mgoWareHouse);
            mgoWareHouse = null;
        }

        if(mgoContainer != null)
        {
            Destroy(mgoContainer);
            mgoContainer = null;
        }

        if(mgoFlpoint != null)
        {
            Destroy(mgoFlpoint);
            mgoFlpoint = null;
        }

        if(mgoLevelManager != null)
        {
            Destroy(mgoLevelManager);
            mgoLevelManager = null;
        }
    }
    #endregion

}
