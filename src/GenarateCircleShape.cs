/*
 * Builds three rings of target boards around this object at start, each ring orbiting at its own
 * speed, and each frame destroys any object tagged Target hit by the ray under a left click.
 */
using UnityEngine;

public class GenarateCircleShape : MonoBehaviour {

	// Use this for initialization

	public GameObject _goTargetBoard;
	void Start ()
	{
		CreateCircularForm(15f,15,50f);

		CreateCircularForm(10f,7,-40f);

		CreateCircularForm(5f,3,35f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		RayCastOption();
	}

	public void CreateCircularForm(float fRadius, int iTotalNoofObjects, float fRotationSpeed)
	{
		Vector3 p = transform.position;

		for(int iObjNo=0; iObjNo < iTotalNoofObjects;iObjNo ++)
		{
			
			Vector3 pos = PointOnCircle( p, fRadius,iObjNo,iTotalNoofObjects);

			// Points each board's forward axis at the ring's center.
			Quaternion rot =  Quaternion.FromToRotation (Vector3.forward, p-pos);
			GameObject segment = Instantiate(_goTargetBoard, pos, rot);
			
			segment.GetComponent<CircularPath>().InitializeObject(this.gameObject,fRotationSpeed);

			segment.transform.parent = this.transform;

		}


	}

	
	 Vector3 PointOnCircle ( Vector3 center,  float radius,int iObjNo ,int iTotalNoofObjects)
	{

		// Even steps: with 7 objects the step is 360/7 = 51.43 degrees.
		float fAngle = iObjNo * 360f/iTotalNoofObjects;

		
		Vector3 pos;
		

		// The ring lies in the y-z plane at the center's x; angle 0 sits straight along +z, and 90
		// degrees straight up.
		pos.y =  center.y + radius * Mathf.Sin(fAngle * Mathf.Deg2Rad);

		pos.z = center.z + radius * Mathf.Cos(fAngle * Mathf.Deg2Rad);

		pos.x = center.x;

		return pos;
		
		
		
	}



	void RayCastOption()
	{

		RaycastHit hit ;

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// The ray is cast only on the frame the button goes down, so holding it destroys one
		// target.
		if(Input.GetMouseButtonDown(0))
		{
			
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.tag == "Target")
				{
					Debug.DrawLine(ray.origin,hit.point);
	
                    Destroy(hit.collider.gameObject);
                
                    
				}
			}
		}
		

				
	}
	
	
}
