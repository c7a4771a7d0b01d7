/*
 * Moves four pointer pieces back and forth: each frame, MovingPointer checks how far _goRight is
 * from this object and calls ScaleUp or ScaleDown, which shift all four pieces one unit per second
 * along their own local x axis.
 */
using UnityEngine;

public class PointerAnimation : MonoBehaviour {

	Vector2 vStartMouse;
	Vector2 vEndMouse;

	public GameObject _goLeft, _goRight, _goTop, _goBottom;

	Vector3 vCenter;

	float fDis;
	bool mbScaleUp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		MovingPointer();
	}

	void MousePosition() {
	}

	void MovingPointer() {

		vCenter = transform.position;
		// Between 0.8 and 1.5 mbScaleUp keeps its last value, so motion reverses only at those
		// limits; it starts false.
		if(Vector3.Distance(vCenter, _goRight.transform.position) > 1.5f) {
			mbScaleUp = false;
		}
		if(Vector3.Distance(vCenter, _goRight.transform.position) < 0.8f)	{
			mbScaleUp = true;
		}
		if(mbScaleUp) {
			ScaleUp();
		}
		else {
			ScaleDown();
		}
	}

	void ScaleUp() {
		_goRight.transform.Translate(Vector3.right * Time.deltaTime);
		_goLeft.transform.Translate(Vector3.right * Time.deltaTime);
		_goTop.transform.Translate(Vector3.right * Time.deltaTime);
		_goBottom.transform.Translate(Vector3.right * Time.deltaTime);
	}

	void ScaleDown() {
		_goRight.transform.Translate(Vector3.left * Time.deltaTime);
		_goLeft.transform.Translate(Vector3.left * Time.deltaTime);
		_goTop.transform.Translate(Vector3.left * Time.deltaTime);
		_goBottom.transform.Translate(Vector3.left * Time.deltaTime);

	}

}
