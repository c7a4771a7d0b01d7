using UnityEngine;

public class Animation : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only a press in the bottom-right quarter of the screen plays the gun animation; both the
		// x and y halves must match.
		if (Input.mousePosition.x > Screen.width / 2)
		{
			if (Input.mousePosition.y < Screen.height / 2 && Input.GetMouseButtonDown(0))
			{
				GetComponent<UnityEngine.Animation>().Play ("GunAnim");
			}
		}
	}
}
