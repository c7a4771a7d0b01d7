using UnityEngine;
/// <summary>
/// Builds the level root and fills it from XML data for the level in PlayerPrefs.
/// </summary>
public class LevelManager : MonoBehaviour {

	//here we are loading Objects from the Resources folder instead of making it by Prefab
	// we are Selecting any One of target Board to Hit based on time bHit value is set by
	// PLayerGun

	//PlayerGun --->  mbHit 

	//we are sripting for LEvel 1 Only


	public GameObject _goLevelRandom1;

	GameObject mgoLevel1;

	Vector3 mvPos = Vector3.zero;
    // Use this for initialization
	public void GenarateObstacle()
	{
		InstantiateLevel_1();

		// Must come after the level root exists. Each XML entry is passed through LoadValues to
		// mgoLevel1.
		this.gameObject.GetComponent<XMLEditor>().ReadXmlData(this.gameObject,PlayerPrefs.GetInt("Level"));
	}
	
	void InstantiateLevel_1()
	{

		mgoLevel1 = Instantiate(_goLevelRandom1);

		mgoLevel1.transform.position = mvPos;

		mgoLevel1.transform.eulerAngles = new Vector3(0,0,0);

		mgoLevel1.transform.parent = this.transform;


	}


	
	/// <summary>
	/// Only valid after InstantiateLevel_1. Before that, mgoLevel1 is null.
	/// </summary>
	public void LoadValues(string name, Vector3 pos, Vector3 rot)
	{
		mgoLevel1.GetComponent<Level1Random>().ObstacleCreation(name,pos,rot);

	}

}
