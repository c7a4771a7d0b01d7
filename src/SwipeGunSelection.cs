/*
 * Arranges copies of the prefabs in _goSelectionItemList evenly on a circle around this object and
 * lets a horizontal mouse drag spin the ring. When the drag ends, the ring tweens to the nearest
 * item slot and saves that index under CurrentScenarioNo, which Start reads to restore the angle.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwipeGunSelection : MonoBehaviour {

	public Vector3 _vSize, _vPos;
	public List<GameObject> _goSelectionItemList = new List<GameObject>();
	public float _fRadius, _fInitialObjRot, mfInitialAngle;

	Vector3 mvTransformRotation = Vector3.zero;

	bool mbTouch;
	Vector3 mvectPrevTouchPos;
	float mfItemAngle;

	int miCurrentItemNo;

	// Use this for initialization
	void Start () {
		mfItemAngle = 360.0f/_goSelectionItemList.Count;
		Debug.Log (Screen.width / 2);

		for(int gunNo=0; gunNo<_goSelectionItemList.Count; gunNo++) {
			// For index 2 at 90 degree spacing and no offset, the item goes at -180 degrees.
			CreateSelectionItem(gunNo, -(((gunNo) * mfItemAngle) + mfInitialAngle));
		}

		// PlayerPrefs.GetInt returns 0 when the key is absent, so the ring starts at item 0.
		miCurrentItemNo = PlayerPrefs.GetInt("CurrentScenarioNo");

		transform.position = _vPos;
		Vector3 vTemp = transform.eulerAngles;
		vTemp.y = (miCurrentItemNo) * mfItemAngle;
		transform.eulerAngles = vTemp;
	}

	void CreateSelectionItem(int iItemNo, float fPlaceAngle) {

		Vector3 vPos = transform.position;
		vPos.x += _fRadius * Mathf.Cos(fPlaceAngle * Mathf.Deg2Rad);
		vPos.z += _fRadius * Mathf.Sin(fPlaceAngle * Mathf.Deg2Rad);

		GameObject goSelectionItem = Instantiate(_goSelectionItemList[iItemNo], vPos, _goSelectionItemList[iItemNo].transform.rotation);

		Vector3 vTemp = _goSelectionItemList[iItemNo].transform.eulerAngles;
		// Turns each copy to face outward; e.g. fPlaceAngle -90 with no offset gives 450, wrapped once
		// to 90.
		float fAngle = 360.0f - fPlaceAngle + _fInitialObjRot;
		if(fAngle >= 360.0f){
			fAngle -= 360.0f;
		}
		vTemp.y = fAngle;

		goSelectionItem.transform.eulerAngles = vTemp;
		goSelectionItem.transform.localScale = _vSize;
		// Parented so each copy turns with the ring.
		goSelectionItem.transform.parent = transform;
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)) {
			mvTransformRotation = transform.eulerAngles;
			mvectPrevTouchPos = Input.mousePosition;
			mbTouch = true;
		}
		else
		if(Input.GetMouseButtonUp(0) && mbTouch) {
			mbTouch = false;

			// Rounds to the nearest item: with 90 degree spacing, 130 degrees gives 1 plus 0 is
			// 1, while 140 gives 1 plus 1 is 2.
			miCurrentItemNo = (int)(transform.eulerAngles.y/mfItemAngle  + (int)((transform.eulerAngles.y%mfItemAngle)/(mfItemAngle/2)));

			RotateSelectionFinal();
		}
		// When the pointer is over the left half of the screen, an active drag ends and snaps, as
		// a release does.
		if(Input.mousePosition.x < Screen.width/2) {
			if(mbTouch) {
				mbTouch = false;
				
				miCurrentItemNo = (int)(transform.eulerAngles.y/mfItemAngle  + (int)((transform.eulerAngles.y%mfItemAngle)/(mfItemAngle/2)));
				
				RotateSelectionFinal();
			}
		}

		if(mbTouch) {
			Vector3 vectCurrTouchPos = Input.mousePosition;
			// Pixels map straight to degrees: 30 pixels right adds 30 degrees of y rotation.
			float fTransformYVal = vectCurrTouchPos.x - mvectPrevTouchPos.x;
			mvTransformRotation.y += fTransformYVal;

			if(mvTransformRotation.y >= 360.0f){
				mvTransformRotation.y -= 360.0f;
			}

			transform.eulerAngles = mvTransformRotation;

			mvectPrevTouchPos = vectCurrTouchPos;
		}
	}

	void RotateSelectionFinal() {
		Vector3 vTemp = transform.eulerAngles;
		// Rounding 350 degrees at 90 spacing yields 4, aiming at 360, the same pose as item 0.
		vTemp.y = (miCurrentItemNo) * mfItemAngle;

		iTween.RotateTo(gameObject, iTween.Hash(
			"x", vTemp.x, 
			"y", vTemp.y, 
			"z", vTemp.z, 
			"time", 0.5f
			));

		// Wrapped after the tween starts so the saved index stays below Count; with four items, 4
		// becomes 0.
		if(miCurrentItemNo >= _goSelectionItemList.Count) {
			miCurrentItemNo = miCurrentItemNo%_goSelectionItemList.Count;
		}
		//Store the scenario value for read and write operations
		PlayerPrefs.SetInt("CurrentScenarioNo", miCurrentItemNo);
	}

}
