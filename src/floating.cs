using UnityEngine;

public class floating : MonoBehaviour {

	/// <summary>
	/// Drift stays inside a 2 by 2 box centred on the position at the time initialize is called.
	/// </summary>
	float minX, maxX, minY, maxY, tChange;
	float randomX;
	float randomY;
	float moveSpeed;
	Vector3 Currentpos;

	public bool mbDelay;

	// Use this for initialization
	void Start () {
		// Start clears the flag and initialize sets it again, so the object only moves after
		// initialize has run.
		mbDelay = false;
		initialize ();
	}

	public void initialize(){
		maxX = transform.position.x + 1.0f;
		minX = transform.position.x - 1.0f;
		maxY = transform.position.y + 1.0f;
		minY = transform.position.y - 1.0f;

		tChange = 0.0f;
		moveSpeed = .5f;

		mbDelay = true;

	}

	// Update is called once per frame
	void Update () {
		if(mbDelay)
			RandomFunction ();
	}

public void RandomFunction(){


		// Change pseudo-randomly the direction of the object
		if(Time.time >= tChange)
		{
			randomX = Random.Range(-2.0f, 2.0f);
			randomY = Random.Range(-2.0f, 2.0f);
			// A new random heading is chosen every 10 to 16.5 seconds; between changes only the
			// wall bounces alter it.
			tChange = Time.time + Random.Range(10f, 16.5f);
		}
		transform.Translate(new Vector3(randomX, randomY, 0) * moveSpeed * Time.deltaTime);

		// Change the direction if the object has reached a limit position
		if(transform.position.x >= maxX || transform.position.x <= minX)
		{
			// Flipping the sign bounces the object back off the box edge instead of letting it
			// slide along it.
			randomX = -randomX;
		}
		if(transform.position.y >= maxY || transform.position.y <= minY)
		{
			randomY = -randomY;
		}
		
		// Force the position of the object on z and keep it in the defined limits on x and y axis 
		Vector3 clampedPosition = transform.position;
		// Clamping keeps it inside even when one frame's step overshoots the edge.
		clampedPosition.x = Mathf.Clamp(transform.position.x, minX, maxX);
		clampedPosition.y = Mathf.Clamp(transform.position.y, minY, maxY);
		clampedPosition.z = transform.position.z;
		
		transform.position = clampedPosition;
}
}
