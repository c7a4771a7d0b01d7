/*
 * Gives each explosion piece a random spin and size, then launches it with a mostly downward
 * velocity whose sideways axis depends on the level.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		transform.GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (0.5f, 0.5f);
		transform.eulerAngles = new Vector3 (0f, 0f, Random.Range (0f, 360f));
		transform.localScale = new Vector3 (Random.Range (0.4f, 1), Random.Range (0.4f, 1), 0.1f);

        // Level 1 scatters pieces sideways along x; every other level scatters them along z.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            transform.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-100f, 100f), Random.Range(-150f, 1f), 0f);
        }
        else
        {
            transform.GetComponent<Rigidbody>().velocity = new Vector3(0f, Random.Range(-150f, 1f), Random.Range(-100f, 100f));
        }
		
	}
}
