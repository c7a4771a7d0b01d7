using UnityEngine;

public class LoadingProgressBar : MonoBehaviour {

	public float 		_fProgressValue;
	public GameObject	_goProgressBar;

	Vector3 mvScale;

	// Use this for initialization
	void Start ()
	{
		mvScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Progress is a fraction of full width, and the bar's x scale is rebuilt each frame from
		// the scale read in Start.
		mvScale.x 		= _fProgressValue;
		transform.localScale = mvScale;
		// Shrinking the texture scale with the bar keeps the texture from stretching as it grows.
		_goProgressBar.GetComponent<Renderer>().material.mainTextureScale	= new Vector2 (_fProgressValue, 1);
	}
}
