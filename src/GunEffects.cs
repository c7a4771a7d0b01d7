using UnityEngine;

public class GunEffects : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Forces world rotation to zero every frame, whatever the parent's rotation.
        transform.eulerAngles = new Vector3(0, 0, 0);
	}
}
