/*
 * Opens and closes a four-part crosshair. Input only sets newScale, to 0.5 while the view is
 * turning or 0.3 while it is still. Scaling then runs every unpaused frame and moves the left,
 * right, top and bottom markers along their own x axes. They move one way while the right marker
 * is closer than 0.15 units to this object and newScale is 0.5, and back while it is farther than
 * 0.10 and newScale is 0.3. The gyroscope sets newScale when the camera's mbbyroScope is on;
 * otherwise touch drags set it.
 */
using UnityEngine;

public class TargetScaling : MonoBehaviour {
    float newScale;
    float newScaleX;
    Vector2 mvMouseCurrentPos;
    Vector2 mvMousePrevPos;
    bool mbMouse;
    float Xaxis;
    float Yaxis;
    public GameObject _goLeft;
    public GameObject _goRight;
    public GameObject _goTop;
    public GameObject _goBottom;
    Vector3 vCenter;
    /// <summary>
    /// 1 while newScale is 0.5 and -1 while it is 0.3. newScale only ever receives those two
    /// literal values, so the exact float comparisons in Scaling match.
    /// </summary>
    int miScaleVal ;
    // Use this for initialization
	void Start () {
        // The crosshair starts closed (0.3).
        newScale = 0.3f;
        newScaleX = 0.3f;
	}
	// Update is called once per frame
	void Update ()
    {
        if (!Camera.main.GetComponent<CamaraScripts>().mbpause)
        {
            Scaling();
            if (Camera.main.GetComponent<CamaraScripts>().mbbyroScope)
            {
                GyroScopeSetup();
            }
            else
            {
                TouchControl();

            }
        }
	}
    /// <summary>
    /// Mouse counterpart of TouchControl: horizontal movement since the previous frame opens the
    /// crosshair, and a still frame or a release closes it.
    /// </summary>
    void MouseDrag()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mbMouse = true;
            mvMousePrevPos = Input.mousePosition;
        }
        if (mbMouse)
        {
            mvMouseCurrentPos = Input.mousePosition;
            float fDistance = mvMouseCurrentPos.x - mvMousePrevPos.x;
            if (fDistance != 0)
            {
                newScale =0.5f;
                newScaleX = 0.5f;
             }
            if (fDistance == 0)
            {
                newScale = 0.3f;
                newScaleX = 0.3f;
            }
            mvMousePrevPos = mvMouseCurrentPos;
        }
        if (Input.GetMouseButtonUp(0))
        {
            mbMouse = false;
         
            mvMousePrevPos = Input.mousePosition;
            newScale = 0.3f;
            newScaleX = 0.3f;
        }

    }
    void Scaling()
    {
        
        if (newScale == 0.3f)
        {
            miScaleVal = -1;
        }else if(newScale == 0.5f)
        {
            miScaleVal = 1;
        }
        // Only the right marker's distance from this object is measured; the other markers take
        // the same steps.
        vCenter = transform.position;
        if (miScaleVal == 1)
        {
            if (Vector3.Distance(vCenter, _goRight.transform.position) < 0.15f)
            {
                ScaleUp();
            }
        }
        else if (miScaleVal == -1)
        {
            if (Vector3.Distance(vCenter, _goRight.transform.position) > 0.10f)
            {
               
                ScaleDown();
            }
        }
    }
    void ScaleUp()
    {
        // Each marker moves half a unit per second along its own x axis, so 0.05 units of travel
        // takes 0.1 seconds, about 0.008 units a frame at 60 frames per second.
        _goRight.transform.Translate(Vector3.right * Time.deltaTime / 2);
        _goLeft.transform.Translate(Vector3.right * Time.deltaTime / 2);
       _goTop.transform.Translate(Vector3.right * Time.deltaTime / 2);
       _goBottom.transform.Translate(Vector3.right * Time.deltaTime / 2);
    }
    void ScaleDown()
    {
        _goRight.transform.Translate(Vector3.left * Time.deltaTime / 2);
       _goLeft.transform.Translate(Vector3.left * Time.deltaTime / 2);
       _goTop.transform.Translate(Vector3.left * Time.deltaTime / 2);
       _goBottom.transform.Translate(Vector3.left * Time.deltaTime / 2);
    }

    /// <summary>
    /// Began stores the touch position. Moved compares Input.mousePosition with the stored position
    /// and opens the crosshair when x has changed. Ended or Stationary closes it.
    /// </summary>
    void TouchControl()
    {
        Touch[] myTouches = Input.touches;
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (myTouches[i].phase == TouchPhase.Began)
            {
                mvMousePrevPos = myTouches[i].position;

            }
            else if (myTouches[i].phase == TouchPhase.Moved)
            {
                mvMouseCurrentPos = Input.mousePosition;
                float fDistance = mvMouseCurrentPos.x - mvMousePrevPos.x;
                if (fDistance != 0)
                {
                    newScale = 0.5f;
                    newScaleX = 0.5f;
                }
                if (fDistance == 0)
                {
                    newScale = 0.3f;
                    newScaleX = 0.3f;
                }
                mvMousePrevPos = mvMouseCurrentPos;
            }
            else if (myTouches[i].phase == TouchPhase.Ended ||myTouches[i].phase==TouchPhase.Stationary)
            {
                mvMousePrevPos = Input.mousePosition;
                newScale = 0.3f;
                newScaleX = 0.3f;
            }
        }

    }
    void GyroScopeSetup()
    {
        Xaxis = Input.gyro.rotationRate.x;
        Yaxis = Input.gyro.rotationRate.y;
        // The spread opens at a pitch or yaw rate above 0.3 or below -0.03, and closes when
        // neither turns.
        if (Xaxis > 0.3f || Xaxis < -0.03f)
        {
            newScale = 0.5f;
            newScaleX = 0.5f;
        }
        else if (Yaxis > 0.3f || Yaxis < -0.03f)
        {
            newScale = 0.5f;
            newScaleX = 0.5f;
        }
        else
        {
            newScale = 0.3f;
            newScaleX = 0.3f;
        }
    }

}
