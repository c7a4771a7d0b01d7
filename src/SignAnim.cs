/*
 * Bobs the object up and down: every 0.03 s it eases toward a target y, and Update flips that
 * target to -1 below -1.8 and to -2 above -1.3.
 */
using UnityEngine;

public class SignAnim : MonoBehaviour {
	float  Pos;
	// Use this for initialization
	void Start () 
	{
		Pos = -2.0f;
		InvokeRepeating ("Moving",0.1f,0.03f);
	}
	
	// Update is called once per frame
	void Update () 
	{
			posChange ();
	}
	void Moving()
	{
		 float fYPos = Mathf.Lerp(this.transform.localPosition.y,Pos, Time.deltaTime * 3);
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, fYPos,this.transform.localPosition.z) ;
	}
	void posChange()
	{
		if(this.transform.localPosition.y < -1.8f)
		{
		Pos = -1.0f;
		}
		if(this.transform.localPosition.y > -1.3f)
		{
		Pos = -2.0f;
		}
	}
}
