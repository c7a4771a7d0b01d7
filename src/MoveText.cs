/*
 * Floats the object up and left, tilts it by a random whole angle from -20 to 19 degrees, fades it
 * out in half a second and destroys it after one second.
 */
using UnityEngine;

public class MoveText : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		iTween.MoveBy(this.gameObject,iTween.Hash("x",-3.5f,"y",4,"z",0,"time",0.5f));
		iTween.RotateTo(this.gameObject,iTween.Hash("x",0,"y",0,"z",Random.Range(-20,20),"time",0.5f));
		iTween.FadeTo(this.gameObject,iTween.Hash("alpha",0,"time",0.5f));
		Invoke ("DestroyNearMiss", 1.0f);
	}
	void DestroyNearMiss()
	{
		Destroy (gameObject);
	}
}
