/*
 * Scales an object once at startup by how far the screen's width-to-height ratio differs from a
 * fixed base ratio. Each inspector flag applies its own change to a shared copy of the scale or
 * world position.
 */
using UnityEngine;

public class AdjustSizeandPosition : MonoBehaviour
{
	public bool _bAdjustSizeAccordingToScreenOnlyInX;
	public bool _bAdjustSizeAccordingToScreen;
	public bool _bAdjustPositionAccordingToScreen;

	Vector3 mvScale;
	Vector3 mvPosition;

	float mfDefaultRatio;
	float mfCurrentScreenRatio;

	Vector3 mvObjPos;
	Vector3 mvObjScale;

	float mfResolutionFactor;

	// Use this for initialization
	void Start () 
	{
		mfDefaultRatio 		= 1.3334f;
		mfCurrentScreenRatio	= (float)Screen.width / Screen.height;
		
		// For example, 1920x1080 gives 1.7778 / 1.3334 ≈ 1.333, so affected values grow by about a
		// third. A screen at the base ratio gives 1 and changes nothing.
		mfResolutionFactor	= mfCurrentScreenRatio / mfDefaultRatio;

		mvObjPos		= this.gameObject.transform.position;
		mvObjScale		= this.gameObject.transform.localScale;

		if (_bAdjustSizeAccordingToScreenOnlyInX == true)
		{
			mvObjScale.x 	*=	mfResolutionFactor;
			this.gameObject.transform.localScale	= mvObjScale; 
		}

		if (_bAdjustSizeAccordingToScreen == true)
		{
			mvObjScale.x 	*= mfResolutionFactor;
			mvObjScale.y 	*= mfResolutionFactor;

			this.gameObject.transform.localScale	= mvObjScale; 
		}

		if (_bAdjustPositionAccordingToScreen == true)
		{
			mvObjPos.x 		*= mfResolutionFactor;

			this.gameObject.transform.position	= mvObjPos;
		}
	}
}
