/*
 * Turns this object toward x 90 once SetHit(true) is called and back toward x 0 otherwise, with y
 * at 270 throughout; after it stays past 89 degrees for over 170 frames, it calls SetHit(false)
 * itself.
 */
using UnityEngine;

public class TargetRotaion : MonoBehaviour {


	float ratio ;
	// Use this for initialization

	float mfSpeed;

	bool Dir ;

	int timer;

	int Vtimer;

	bool mbHit;

	void Start () 
	{
		ratio = Time.deltaTime *5;
		Dir = false;
		// A random speed gives each target a slightly different swing rate.
		mfSpeed = Random.Range(10f,12f);

	}
	
	// Update is called once per frame
	void Update () {

        SuddenRotation();
	}

    
    
    
	void SuddenRotation()
	{
		//this is to show dilemma
		
		
		Quaternion rotation = Quaternion.Euler(transform.eulerAngles.x ,0, 0);
		
		if (!Dir)
		{
			
			rotation= Quaternion.Euler(0, 270, 0);
			
			
			// Slerp by deltaTime times 10 to 12 closes part of the remaining gap each frame
			// without landing exactly, which is why the checks use 1 and 89 degrees.
			transform.rotation =  Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * mfSpeed);
			
            if(transform.eulerAngles.x <1)
			{
				if(timer >70)
				{
					timer = 0;
					
					
				}
				else
				{
					timer++;
				}
				
				
			}
		}
		
		if(Dir)
		{
			rotation= Quaternion.Euler(90, 270, 0);
			
			transform.rotation =  Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * mfSpeed);
			
			if(transform.eulerAngles.x >89)
			{
				
				if(timer >170)
				{
                    SetHit(false);
					
					timer = 0;
					
					
				}
				else
				{
					timer++;
				}
				
				
			}
			
		}
		
			
			
		
		
	}


    public void SetHit(bool bhit)
    {
        mbHit = bhit;

        ChangeDirection();
    }

	void ChangeDirection()
	{
		
		if(mbHit)
		{
			Dir = true;
		}
		
		else
		{
			Dir = false;
		}
		
		
		
	}
	
	
	
	
}
