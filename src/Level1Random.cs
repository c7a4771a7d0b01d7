/*
 * Collects target board positions and places other level objects as named entries arrive through
 * ObstacleCreation. On level 1 it creates one target board at start, parked at (100,100,0) until
 * its first move. Once the player gun reports a hit, it waits a few frames, moves the board to a
 * different stored position and clears the hit flag.
 */
using UnityEngine;
using System.Collections.Generic;
public class Level1Random : MonoBehaviour {

	// Use this for initialization


	public GameObject _goTargetBoard;
    public GameObject _goHumanBody;
    public GameObject _goMoveTaget;
    public GameObject _goCircle;
    public GameObject _goStand;

	GameObject mgoTargetboard;

	float mfXpos;
	float mfYpos;
	float mfZpos;
	int miTime;
	int miRandVal;

	public List<Vector3> ObstacleList = new List<Vector3>();

	Vector3 Pos = Vector3.zero;

	public GameObject _goPoint;

	void Start () 
	{

		if(PlayerPrefs.GetInt("Level") == 1)
		{
			Pos = this.transform.position;
			
			mgoTargetboard = Instantiate(_goTargetBoard);
			
			mgoTargetboard.transform.position = new Vector3(100,100,0);

			mgoTargetboard.transform.parent = this.transform;
		}


	
	}

	void Update () 
	{

		if(PlayerPrefs.GetInt("Level") == 1)
		{

			//hear we are randomly spawing target with the delay of 3Sec

			if(Camera.main.gameObject.GetComponentInChildren<PlayerGun>().mbHit)
			{

				// Counts frames, not seconds: miTime goes 0, 1, 2, 3, so the board moves on the
				// fourth frame after a hit is seen.
				if(miTime > 2)
				{
					ObstacleGeneration();
					
					miTime = 0;
					
				}
				
				else
				{
					miTime ++;
				}

			}
		}
	}

	void ObstacleGeneration()
	{
		
		int irand = Random.Range(0, ObstacleList.Count);

		// Redraws until the index differs from the last one, so the board never lands twice in a
		// row on one spot; because miRandVal starts at 0, the first move never picks index 0.
		while(irand == miRandVal)
		{
			irand = Random.Range(0, ObstacleList.Count);					
		}

		miRandVal = irand;

		
		mgoTargetboard.transform.position = ObstacleList[miRandVal];
		
		// Clearing the gun's hit flag stops Update from moving the board again until the next hit.
		Camera.main.gameObject.GetComponentInChildren<PlayerGun>().mbHit = false;
		
		
		
	}


	// Receive Values From the Levelmanger Class Based on the Node Name using xMLEditor
	// We are Creating the diffrent Objects for Level 1


	public void ObstacleCreation(string Name,Vector3 pos,Vector3 rot)
    {
        GameObject goTemp;
        
        switch(Name)
        {
		case "TargetBoard 1":
			
			// Board entries only record a position; the single board made in Start moves between
			// them.
			ObstacleList.Add(pos);

		break;
		
		// Each other known name spawns its prefab at the given pose as a child; unknown names add
		// nothing.
		case "HumanBody":
			
			goTemp = Instantiate(_goHumanBody);
			
			goTemp.transform.position = pos;
			
			goTemp.transform.eulerAngles = rot;

			goTemp.transform.parent = this.transform;

		break;

		case "HBody":
			
			goTemp = Instantiate(_goMoveTaget);
			
			goTemp.transform.position = pos;
			
			goTemp.transform.eulerAngles = rot;

			goTemp.transform.parent = this.transform;
		break;

		case "TargetHolder":
			goTemp = Instantiate(_goCircle);

			
			goTemp.transform.position = pos;
			
			goTemp.transform.eulerAngles = rot;

			goTemp.transform.parent = this.transform;
		break;

        case "targetboard_ base":
            goTemp = Instantiate(_goStand);
            
            
            goTemp.transform.position = pos;
            
            goTemp.transform.eulerAngles = rot;
            
            goTemp.transform.parent = this.transform;
            break;
        }
    }

}
