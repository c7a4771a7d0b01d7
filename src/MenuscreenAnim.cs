/*
 * Pulses the object's scale at intervals: after _fDelayStart seconds it eases x and y toward 0.27
 * or 0.29 for two seconds, switching the target about once a second, then waits _fStopTimeDelay
 * seconds before pulsing again.
 */
using UnityEngine;

public class MenuscreenAnim: MonoBehaviour {

	float newScaleY;
	float newScaleX;
	float newValY;
	float newValX;
	float ratio;
	bool mbChange;
	bool mbStartAnim;
    float ChangeTimer;
    float mfTimer;
    public float _fDelayStart;
    public float _fStopTimeDelay;
	void Start () 
	{
		newScaleY = 0.27f;
		newScaleX = 0.27f;
		mbChange = true;
		// Computed once from the first frame's deltaTime, so every later frame eases by this same
		// fixed fraction.
		ratio = Time.deltaTime * 1.2f;
		mbStartAnim = false;
	}
	void Update () 
	{
        mfTimer += Time.deltaTime;
		if (mbStartAnim)
		{
            if (mfTimer > 2)
			{
				mbStartAnim = false;
                // Starts the wait partway through: with a delay of 3 and a stop of 1, mfTimer
                // becomes 2, so the next pulse begins one second later.
                mfTimer =  _fDelayStart - _fStopTimeDelay ;
			}
			ScaleAnimation();
			ChangingScale ();
		}
		
		else
        {
			if(mfTimer > _fDelayStart)
			{
				mbStartAnim = true;
                mfTimer = 0;
			}

		}
		
	}

	void ScaleAnimation()
	{
		
		newValY = Mathf.Lerp (this.transform.localScale.y, newScaleY, ratio);
		newValX = Mathf.Lerp (this.transform.localScale.x, newScaleX, ratio);
		this.transform.localScale = new Vector3(newValX,newValY,this.transform.localScale.z);
		
	}


	void ChangingScale()
	{
		if (ChangeTimer > 1) 
		{
			if (mbChange) 
			{
				mbChange = false;
				newScaleY =  0.29f;
				newScaleX =  0.29f;
			} 
			else 
			{
				mbChange = true;
				newScaleY =  0.27f;
				newScaleX =  0.27f;
			}
			ChangeTimer = 0;
		} 
		else
			ChangeTimer += Time.deltaTime;
		
	}
}
