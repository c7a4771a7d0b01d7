using UnityEngine;

/// <summary>
/// Moves back and forth on x between about -2 and 2.5.
/// </summary>
public class ChainFunction : MonoBehaviour {

	// Use this for initialization

	float mfXpos ;

	float  ratio ;

	void Start () 
	{
		mfXpos = 3.6f;
		// The ratio is fixed to the first frame's delta, so the easing per tick depends on that
		// frame's length.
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
		float step = Mathf.Lerp(transform.position.x, mfXpos, ratio);
	
		transform.position = new Vector3(step,transform.position.y,transform.position.z);
		
	}


	void posChange()
	{

		if(this.transform.position.x >2.5f)
		{
			// Passing 2.5 turns the x target toward -3, and passing -2 turns it back toward 3.
			mfXpos = -3.0f;
		}
		if(this.transform.position.x <-2f)
		{
			mfXpos = 3f;
		}

	}

}
