/*
 * Wanders this object inside a square reaching 1 unit either side of where it stood when
 * initialize ran, but only when RandomFunction is called, since Update does nothing. Each random
 * direction is held for 10.5 to 16.5 seconds and mirrored at the edges, and the position is
 * clamped to the square.
 */
using UnityEngine;

public class random : MonoBehaviour {

    float minX, maxX, minY, maxY;
    float tChange;
    float randomX, randomY;
    float moveSpeed;
    Vector3 Currentpos;
    public bool mbDelay;
    
    // Use this for initialization
	void Start () 
	{
        mbDelay = false;
        initialize();
	}

    public void initialize()
    {

        maxX = transform.position.x + 1.0f;
        minX = transform.position.x - 1.0f;
        maxY = transform.position.y + 1.0f;
        minY = transform.position.y - 1.0f;
        tChange = 0f;
        moveSpeed = 0.5f;
        mbDelay = true;
    }


    // Update is called once per frame
    void Update()
    {
        if(!Camera.main.GetComponent<CamaraScripts>().mbpause)
        {
        }

    }
    public void RandomFunction() 
    {
        // tChange starts at 0, so the first call picks a direction at once.
        if (Time.time >= tChange) 
        {
            randomX = Random.Range(-2.0f, 2.0f);
            randomY = Random.Range(-2.0f, 2.0f);
            tChange = Time.time + Random.Range(10.5f, 16.5f);
        }


        // Speed is half the random components per second, at most about 1.4 units per second
        // diagonally. The move is made in local space, while the bounds are tested on world x and
        // y.
        transform.Translate(new Vector3(randomX, randomY, 0) * moveSpeed * Time.deltaTime);

        if (transform.position.x >= maxX || transform.position.x <= minX)
        {
            randomX = -randomX;
        }
        if (transform.position.y >= maxY || transform.position.y <= minY)
        {
            randomY = -randomY;
        }

        // Clamping pins the object to the edge in the frame it overshoots, and the flipped
        // component then carries it back inside.
        Vector3 clampedPosition = transform.position;
        clampedPosition.x = Mathf.Clamp(transform.position.x, minX, maxX);
        clampedPosition.y = Mathf.Clamp(transform.position.y, minY, maxY);
        clampedPosition.z = transform.position.z;
        transform.position = clampedPosition;
    }
}
