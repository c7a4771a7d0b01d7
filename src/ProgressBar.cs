using UnityEngine;

public class ProgressBar : MonoBehaviour {

	public float _fProgressValue;
	public GameObject _goProgressBar;
	Vector3 mvScale;
	// Use this for initialization
	void Start () {
		 mvScale = this.transform.localScale;
	}
	
	// Update is called once per frame
	void Update ()
    {
		mvScale.x = _fProgressValue;
		this.transform.localScale = mvScale;
		// Tiling follows the width so the texture is cropped, not stretched; 0.5 shows half of it.
		_goProgressBar.GetComponent<Renderer> ().material.mainTextureScale = new Vector2(_fProgressValue , 1);

	}
}
