/*
 * Moves this object back and forth along local z: every 0.03 seconds it eases a fraction of the
 * way toward a target, and passing 32 or -93 switches the target to -94 or 38.
 */
using UnityEngine;

public class TargetMOve : MonoBehaviour {

	// Use this for initialization

	float mfZpos ;

	float ratio ;


	void Start () 
	{
		mfZpos = 35f;
		ratio = Time.deltaTime ;

		InvokeRepeating("Moving", 0.1f, 0.03f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		posChange();	
	}

	void Moving()
	{
		float step = Mathf.Lerp(transform.localPosition.z , mfZpos, ratio);
		
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, step);
		



	}
	
	
	void posChange()
	{
		
		if(this.transform.localPosition.z >32)
		{
			mfZpos = -94f;
		}

		if(this.transform.localPosition.z <-93f)
		{
			mfZpos = 38;
		}


	}


}
