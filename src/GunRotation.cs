using UnityEngine;

public class GunRotation : MonoBehaviour {

	public float Delay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Delay is in degrees per frame, so spin speed follows the frame rate.
		transform.RotateAround (gameObject.transform.position, Vector3.up, Delay);
	}

}
