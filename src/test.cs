using UnityEngine;

/// <summary>
/// Follows the main camera with a lagging rotation. It jumps aside while the gun is touched.
/// </summary>
public class test : MonoBehaviour {

	GameObject goFollow;
	bool mbDelay;
	Vector3 v3Offset = Vector3.zero;
	float speed = 5;

	// Use this for initialization
	void Start ()
	{
		mbDelay = false;

		// Delayed half a second so the main camera and its PlayerGun child exist before use.
		Invoke("intialize",0.5f);
	}

	void intialize()
	{
		this.transform.position = Camera.main.transform.position;
		
		goFollow = Camera.main.gameObject;
		
		mbDelay = true;
	}


	// Update is called once per frame
	void Update () 
	{
		//isDelay var to make syn if start is call too early we can use this to avoid null exception error
		if(mbDelay)
		{
			if(!Camera.main.GetComponentInChildren<PlayerGun>().mbOnTouchGun)
			{
				this.transform.position = goFollow.transform.position + v3Offset;
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation,goFollow.transform.rotation,speed *Time.deltaTime);
			}
			else
			{
				GunAction();
			}


		}
	}

	void GunAction()
	{
		// Jumps 10 units to the object's own left of the camera.
		this.transform.position = goFollow.transform.position - this.transform.right *10;

	}



}
