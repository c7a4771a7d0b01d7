/*
 * Flashes the object to half alpha in 0.2 s, then fades it fully out over 0.4 s.
 */
using UnityEngine;

public class BlinkRed : MonoBehaviour {

	public void SetBlink () 
	{

		iTween.FadeTo(this.gameObject, iTween.Hash( "alpha" ,0.5f, "time", 0.2f));
		iTween.FadeTo(this.gameObject, iTween.Hash( "alpha",0 ,"delay",0.2f, "time", 0.4f));

	}

}
