/*
 * Slides the object back and forth along local X between roughly -13 and 13, and tips it over on X
 * when hit. A repeating timer moves the position every 0.03 s toward a target of 15 or -15. Each
 * frame, posChange flips that target once the object passes ±13. A hit set through SetHit rotates
 * the object to 90° on X. After more than 170 frames lying flat, the object clears the hit itself
 * and rotates back upright.
 */
using UnityEngine;

public class LeftRight : MonoBehaviour
{
    float mfXpos;
    float ratio;
    float mfSpeed;
    bool Dir;
    bool mbHit;
    int timer;
    // Use this for initialization
    void Start()
    {
        mfXpos = 15;
        // The frame time is captured once in Start and reused as a fixed lerp fraction; at 0.02, a
        // step from x 0 toward 15 lands at 0.3.
        ratio = Time.deltaTime;
        InvokeRepeating("Moving", 0.1f, .03f);
        Dir = false;
        // Each instance gets its own rotation speed between 10 and 12.
        mfSpeed = Random.Range(10.0f, 12.0f);
    }

    // Update is called once per frame
    void Update()
    {
        posChange();
        SuddenRotation();
    }
    void Moving()
    {
        float step = Mathf.Lerp(transform.localPosition.x, mfXpos, ratio);
        transform.localPosition = new Vector3(step, transform.localPosition.y, transform.localPosition.z);
    }
    void posChange()
    {
        // The target flips at ±13 rather than ±15, because the lerp only approaches the target and
        // never reaches it.
        if (transform.localPosition.x > 13f)
        {
            mfXpos = -15;
        }
        if (transform.localPosition.x < -13f)
        {
            mfXpos = 15;
        }
    }
    void SuddenRotation()
    {
        Quaternion rotation = Quaternion.Euler(transform.eulerAngles.x, 0, 0);
        if (!Dir)
        {
           
            rotation = Quaternion.Euler(0, 0, 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * mfSpeed);
         
            if(transform.eulerAngles.x < 1.0f)
            {
                if (timer > 70)
                {
                timer = 0;
                }
                else
                    timer++;
            }
            
        }
        if (Dir)
        {
         
            rotation = Quaternion.Euler(90, 0, 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * mfSpeed);
            // Timing starts only once the object is nearly flat (above 89°). After 171 such
            // frames, SetHit(false) makes it stand back up.
            if (transform.eulerAngles.x > 89.0f)
            {
                if (timer > 170)
                {
                    SetHit(false);
                    timer = 0;
                }
                else
                    timer++;
            }
        }
    }
    public void SetHit(bool bhit)
    {
        mbHit = bhit;
        ChangeDirection();
    }
    void ChangeDirection()
    {
        if (mbHit)
        {
            Dir = true;
        }
        else
            Dir = false;
    }
}
