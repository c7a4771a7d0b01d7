/*
 * Spins three assigned objects in place each frame, each about its own position: the first and
 * third about world right at 40 and 25 degrees per second, the second about world left at 35.
 */
using UnityEngine;

public class AimboardRotation : MonoBehaviour {

	public GameObject _goCircle1;
	public GameObject _goCircle2;
	public GameObject _goCircle3;


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		_goCircle1.transform.RotateAround(_goCircle1.transform.position,Vector3.right,40 * Time.deltaTime);
		_goCircle2.transform.RotateAround(_goCircle2.transform.position,Vector3.left,35* Time.deltaTime);
		_goCircle3.transform.RotateAround(_goCircle3.transform.position,Vector3.right,25 * Time.deltaTime);

	}
}
