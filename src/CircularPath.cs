/*
 * Orbits this object around a center given to InitializeObject by turning its offset from that
 * center about world left each frame; until that call, Update moves nothing.
 */
using UnityEngine;

public class CircularPath : MonoBehaviour {

	Transform mtrsCenter;

	float degreesPerSecond ;

	public bool mbRot;

	// Use this for initialization
	void Start () 
	{

		mbRot = false;
	}

	public void InitializeObject(GameObject obj, float fRotationSpeed)
	{
		mtrsCenter = obj.transform;
		
		mvOffset = transform.position - mtrsCenter.position;
		
		degreesPerSecond = -fRotationSpeed;

		this.transform.eulerAngles = new Vector3(0,90,0);
	}
	
	Vector3 mvOffset;
	
	// Update is called once per frame
	void Update () 
	{
		if(mtrsCenter != null)
		{
			// Rotating the stored offset keeps the radius fixed and lets the orbit follow the
			// center if it moves.
			mvOffset = Quaternion.AngleAxis(degreesPerSecond * Time.deltaTime, Vector3.left)* mvOffset;
			
		
			transform.position = mtrsCenter.position + mvOffset;
		}
	}
}
