using UnityEngine;

public class UpNdown : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
				// Jumps 5 units along the forward axis, then half a second later to 5 units behind
				// the origin.
				transform.position = transform.forward*5.0f;
				Invoke ("Mvback", .5f);
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void Mvback(){
				transform.position = -transform.forward*5.0f;

		}
}
