/*
 * Pulses the object's x and y scale between mvInitialSize and 0.1 above it, rising for one second
 * and falling the next, while z keeps its current value.
 */
using UnityEngine;

public class ButtonBeat : MonoBehaviour {

	public Vector3 mvInitialSize;

	// Use this for initialization
	void Start () 
	{
		this.transform.localScale = new  Vector3(Mathf.PingPong(Time.time/10, 0.1f) + mvInitialSize.x,Mathf.PingPong(Time.time/10, 0.1f) + mvInitialSize.y, this.transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Time.time/10 slows the cycle: at 1.5 s, PingPong gives an offset of 0.05 on both axes.
		this.transform.localScale = new  Vector3(Mathf.PingPong(Time.time/10, 0.1f) + mvInitialSize.x,Mathf.PingPong(Time.time/10, 0.1f) + mvInitialSize.y, this.transform.localScale.z);
	}
}
