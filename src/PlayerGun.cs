/*
 * Runs the player's weapon. Each unpaused frame it reads touch and mouse presses in the
 * lower-right quarter of the screen and fires along the camera's forward axis. Whatever the ray
 * hits becomes bullet holes, effects, target reactions, points and coins saved in PlayerPrefs.
 * Touch input only raises mbShoot, which ShootingFunction consumes in the same frame, while mouse
 * clicks are handled wholly inside Shooting. The magazine is refilled through the HUD's
 * ReloadingEffect button, and a 60-second countdown opens the extra-time screen at zero and loops
 * a red blink and alarm below 8 seconds. Start reads the gun and level numbers, and initializer
 * finds the gun half a second later, so no bullet is fired before then.
 */
using UnityEngine;
using System.Collections;

public class PlayerGun : MonoBehaviour
{
    /// <summary>
    /// Hit point and target centre of the latest scored hit; the distance between them drives
    /// Scoring.
    /// </summary>
    Vector3 vHitSpot;
    Vector3 vCenterOfobj;
    /// <summary>
    /// Muzzle child of the gun, where bullets and sparks spawn with its rotation. It is set by
    /// initializer, and while it is null Update skips both firing calls.
    /// </summary>
    public GameObject GunPoint;
    public GameObject _goBullet;
    public GameObject _goBullethole;
    public GameObject _goBlinkRed;
    public GameObject mgoGun;
    public GameObject _goGunSPark;
    public GameObject _goExplosion;
    public GameObject _goExplosion2;
    /// <summary>
    /// Floating text prefab that shows the points of each scoring hit.
    /// </summary>
    public GameObject _goMoveTxt;
    /// <summary>
    /// Object carrying ReloadingEffect, whose bReloadButton flag requests a refill; when it is
    /// unassigned, ReloadBullet never runs.
    /// </summary>
    public GameObject HudManager;
    Vector3 targetPos;
    /// <summary>
    /// False once the magazine is empty and true again after a refill; a hit only spawns a bullet
    /// and spends a round while it is true.
    /// </summary>
    public bool mbReload;
    public bool mbShoot;
    public bool mbMouse;
    /// <summary>
    /// Rounds left in the magazine; both firing paths need it above zero to spawn a bullet.
    /// </summary>
    public int ibulletCount;
    /// <summary>
    /// Points awarded by the last Scoring call; zero means no floating text and no coins.
    /// </summary>
    public int iMovetxt;
    /// <summary>
    /// Integer score per shot, scaled down by the gun number; see Scoring.
    /// </summary>
    public int iAccuracy;
    public int iMoney;
    /// <summary>
    /// Seconds left in the round. It starts at 60, and every 25 ring hits add 20.
    /// </summary>
    public float mfGameOverTimer;
    public int miScore;
    /// <summary>
    /// Full magazine size, set together with the starting count by BulletCountSetting; ReloadBullet
    /// refills to it.
    /// </summary>
    int miMagazineSize;
    /// <summary>
    /// Ring generator, looked up only on level 4; ring hits call it after every 25.
    /// </summary>
    public GameObject _goLevelManager;
    /// <summary>
    /// Coin balance read from PlayerPrefs at each Scoring call; new coins are added on top of it.
    /// </summary>
    int miTotalCoin;
    public bool mbHit;
    public bool mbOnTouchGun;
    /// <summary>
    /// Set once the low-time warning has started, so Gameover starts only one Warning loop.
    /// </summary>
    bool mbWarn;
    float fHitDistance;
    /// <summary>
    /// Ring (CircleMove) hits since the rings were last regenerated; it is reset at 25.
    /// </summary>
    int miCount ;
    /// <summary>
    /// Level number from PlayerPrefs; it picks how far above the pivot the scoring centre lies.
    /// </summary>
    int miLevel;
    /// <summary>
    /// Points not yet turned into coins, at ten points per coin; each payout leaves it under 10.
    /// </summary>
    int icoin;
    /// <summary>
    /// Shots fired with rounds left, counted from both mouse and touch; it is the divisor of
    /// iAccuracy.
    /// </summary>
    int miBulletShootCount;
    /// <summary>
    /// Single blink overlay, created on the first warning and reused until DestroyBlink removes it.
    /// </summary>
    GameObject mgoBlinkRed;
    // Use this for initialization

    void Start()
    {
        mgoBlinkRed = null;
        mbHit = true;
        mbReload = true;
        mbShoot = false;
        // Sets the magazine from the chosen gun before any shot can be taken.
        BulletCountSetting();
        mfGameOverTimer = 60.0f;
        Invoke("initializer", 0.5f);
        mbMouse = false;
        iAccuracy = 0;
        // Clears the camera's pause flag, so a new round starts unpaused.
        Camera.main.GetComponent<CamaraScripts>().mbpause = false;
        mbWarn = false;
        miLevel = PlayerPrefs.GetInt( "Level");
    }
    void initializer()
    {
        // Finds the spawned gun holder by name and takes its first child as the gun model; that
        // model's child named Gunpoint becomes the muzzle.
        mgoGun = GameObject.Find("FloatingPOint(Clone)");
        mgoGun = mgoGun.transform.GetChild(0).gameObject;
        GunPoint = mgoGun.transform.FindChild("Gunpoint").gameObject;
        // Matches this object's rotation to the camera's.
        transform.eulerAngles = Camera.main.transform.eulerAngles;      
        mbOnTouchGun = false;
        if (PlayerPrefs.GetInt("Level")==4)
        {
            _goLevelManager = GameObject.FindWithTag("CircleTargetBoard");
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        if (!Camera.main.GetComponent<CamaraScripts>().mbpause)
        {
            // TouchShooting must run before ShootingFunction, which fires on the mbShoot raised
            // this frame.
            TouchShooting();
            if (GunPoint != null)
            {
                ShootingFunction();
                // The mouse fires only without touches: on a phone each touch also presses the
                // mouse button.
                if (Input.touchCount == 0)
                {
                    Shooting();
                }
            }
            // A tap fires once, in the frame it began, wherever the finger goes after.
            mbShoot = false;
            // This object is moved after firing, so this frame's shots use the spot set in the
            // previous frame, two units ahead of the camera.
            SettingPos();
            Gameover();
            if (HudManager != null)
            {
                ReloadBullet();
            }
        }
    }

    /// <summary>
    /// Mouse firing path. The ray runs from the camera through this object, which SettingPos keeps
    /// straight ahead, so a shot always lands at the screen centre. The mouse position only decides
    /// whether the press counts, and it must lie in the lower-right quarter.
    /// </summary>
    void Shooting()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(gameObject.transform.position));
        if (Input.mousePosition.x > Screen.width / 2)
        {
            if (Input.mousePosition.y < Screen.height / 2)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Gun number 2 plays no firing animation.
                    if (PlayerPrefs.GetInt("GunNO") != 2)
                    {
                        mgoGun.GetComponent<UnityEngine.Animation>().Play("GunAnim");
                    }
                    
                    if (ibulletCount != 0)
                    {
                        miBulletShootCount++;
                        Vector3 vRotation = Camera.main.gameObject.transform.eulerAngles;
                        // Recoil adds 2 to 3.1 degrees to the camera's Euler x, then keeps it
                        // within 30 degrees of level. Values between 30 and 180 become 30, and
                        // values between 180 and 330 become 330. Example: 28.5 plus 2.5 gives 31,
                        // which is set to 30.
                        vRotation.x += Random.Range(2.0f, 3.1f);
                        if (vRotation.x > 180.0f && vRotation.x < 330.0f)
                        {
                            vRotation.x = 330.0f;
                        }
                        if (vRotation.x < 180.0f && vRotation.x > 30.0f)
                        {
                            vRotation.x = 30.0f;
                        }
                        // iTween eases the camera to the new angles over 0.2 seconds.
                        iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", vRotation.x, "y", vRotation.y, "z", vRotation.z, "time", 0.2f));
                        Soundhandler.Instance.PLayFireSound();
                    }
                    else
                    {
                        Soundhandler.Instance.PlayEmptySound();
                    }
                    mbMouse = true;
                    mbOnTouchGun = true;

                    // A round is spent only when the ray hits a collider, so a press with nothing
                    // at the centre costs nothing.
                    if (ibulletCount > 0)
                    {
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.tag != "Bottle")
                            {
                                Vector3 position = hit.point;
                                Quaternion vFromToRotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                                // The hole is pushed 0.01 units out along the surface normal and
                                // faces along it. It is parented to the hit object so it moves
                                // with it, and it is removed after 10 seconds. Bottles get no
                                // hole.
                                position = position + vFromToRotation * Vector3.forward * 0.01f;
                                GameObject BulletHole = Instantiate(_goBullethole, position, vFromToRotation);

                                BulletHole.transform.parent = hit.collider.gameObject.transform;

                                Destroy(BulletHole, 10.0f);
                            }

                            if (hit.collider.tag == "HumanBody")
                            {
                                // Human-shaped targets learn of the hit through a component on the
                                // collider's parent.
                                hit.collider.transform.parent.gameObject.GetComponent<TargetRotaion>().SetHit(true);

                            }
                            if(hit.collider.tag =="Hbody")
                            {
                                hit.collider.transform.parent.gameObject.GetComponent<LeftRight>().SetHit(true);
                            }
                            // Every ring hit destroys that ring. The 25th hit since the last reset
                            // regenerates three rings of 15, 7 and 3 items through the level
                            // manager and adds 20 seconds to the timer.
                            if (hit.collider.tag == "CircleMove")
                            {
                                Soundhandler.Instance.PLayBottleSound();
                                Destroy(hit.collider.gameObject);
                                miCount++;
                                if (miCount == 25)
                                {
                                    _goLevelManager.GetComponent<GenarateCircleShape>().CreateCircularForm(15.0f, 15, 50.0f);
                                    _goLevelManager.GetComponent<GenarateCircleShape>().CreateCircularForm(10.0f, 7, -40.0f);
                                    _goLevelManager.GetComponent<GenarateCircleShape>().CreateCircularForm(5.0f, 3, 35.0f);
                                  
                                    mfGameOverTimer = mfGameOverTimer+20.0f;
                                    miCount = 0;
                                }
                                GameObject explode2 = Instantiate(_goExplosion2, hit.collider.gameObject.transform.position, Quaternion.identity);
                                Destroy(explode2, 2.0f);

                            }
                            if (hit.collider.tag == "Bottle")
                            {
                                mbHit = true;
                                Soundhandler.Instance.PLayBottleSound();
                                GameObject explode = Instantiate(_goExplosion, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
                                Destroy(explode, 2.0f);
                            }

                            Vector3 vBullet = GunPoint.transform.position;
                            if (mbReload)
                            {
                                if (ibulletCount > 0)
                                {
                                    if (HudManager != null)
                                    {
                                        // Firing with rounds left clears a pending reload press,
                                        // so ReloadBullet, which runs later in the same Update,
                                        // does not refill on it.
                                        HudManager.GetComponent<ReloadingEffect>().bReloadButton = false;
                                    }
                                }
                                GameObject goBullet = Instantiate(_goBullet, vBullet, GunPoint.transform.rotation);
                                // The bullet flies at 500 units per second toward the hit point
                                // and is removed after 0.3 seconds; the hit itself was already
                                // resolved by the ray.
                                goBullet.GetComponent<Rigidbody>().velocity = (hit.point - vBullet).normalized * 500;
                                GameObject goBulletSpark = Instantiate(_goGunSPark, vBullet, GunPoint.transform.rotation);

                               
                                --ibulletCount;
                                Destroy(goBullet, 0.3f);
                                Destroy(goBulletSpark, 0.2f);
                            }

                            //****************Score****Algo
                            //********************************************************************************************************
                            if (hit.collider.tag == "Bottle" || hit.collider.tag == "HumanBody" || hit.collider.tag == "Target" || hit.collider.tag == "CircleMove" || hit.collider.tag=="Hbody")
                            {
                                // Scoring measures how far the hit lies from the target's centre.
                                // Levels 1 and 4 use the object's pivot; level 2 lifts it 3 units
                                // and level 3 lifts it 5.5 units.
                                vHitSpot = hit.point;
                                if (miLevel == 1 || miLevel == 4)
                                {
                                    vCenterOfobj = hit.collider.gameObject.transform.position;
                                }
                                else if (miLevel == 2)
                                {
                                    vCenterOfobj = hit.collider.gameObject.transform.position;
                                    vCenterOfobj.y += 3.0f;
                                }
                                else if (miLevel == 3)
                                {
                                    vCenterOfobj = hit.collider.gameObject.transform.position;
                                    vCenterOfobj.y += 5.5f;
                                }
                                
                                fHitDistance = Vector3.Distance(vHitSpot, vCenterOfobj);
                                Debug.Log(vHitSpot + " " + vCenterOfobj + " " + fHitDistance);
                                Scoring();
                                // Points collect in icoin and are paid out in tens. With icoin at
                                // 7 and a hit worth 33, icoin reaches 40: the saved coin count
                                // becomes the balance read in Scoring plus 4, and icoin drops to
                                // 0.
                                if (iMovetxt != 0)
                                { 
                                    GameObject goText = Instantiate(_goMoveTxt);
                                    goText.GetComponent<TextMesh>().text = "+" + iMovetxt.ToString("0");
                                    icoin = icoin + iMovetxt;
                                    if (icoin > 9)
                                    {
                                        PlayerPrefs.SetInt("Coin", miTotalCoin + (icoin / 10));
                                        icoin = icoin % 10;
                                    }
                                }
                            }
                            //***********************************************************************************************************
                        }
                    }

                }
                else
                {
                    // There is no press this frame; clearing mbOnTouchGun lets the release below
                    // be seen.
                    mbOnTouchGun = false;
                }

                if (!mbOnTouchGun)
                {
                    // On release with rounds left, the camera's Euler x eases back by 3 degrees,
                    // roughly undoing the 2 to 3.1 degree recoil.
                    if (Input.GetMouseButtonUp(0))
                    {
                        if (ibulletCount != 0)
                        {
                            iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", Camera.main.gameObject.transform.eulerAngles.x - 3.0f, "y", Camera.main.gameObject.transform.eulerAngles.y, "z", Camera.main.gameObject.transform.eulerAngles.z, "time", 0.2f));
                        }
                    }
                }

            }
        }
         
    }

    /// <summary>
    /// Keeps this object two units straight ahead of the camera, so its screen position is the aim
    /// point of both firing rays.
    /// </summary>
    void SettingPos()
    {
        transform.position = Camera.main.transform.position + Camera.main.transform.rotation * Vector3.forward * 2;
    }
    /// <summary>
    /// Runs each frame after firing. An empty magazine clears mbReload. A HUD reload press while
    /// the magazine is below full refills it to miMagazineSize, sets mbReload and clears the press.
    /// A press while the magazine is full stays set.
    /// </summary>
    void ReloadBullet()
    {
        if (ibulletCount < 1)
        {
            mbReload = false;
        }
        if (HudManager.GetComponent<ReloadingEffect>().bReloadButton == true && ibulletCount < miMagazineSize)
        {
            ibulletCount = miMagazineSize;
            mbReload = true;
            HudManager.GetComponent<ReloadingEffect>().bReloadButton = false;
        }
    }
    /// <summary>
    /// Gun numbers 1, 2 and 3 start with and hold 20, 30 and 40 rounds; any other value leaves both
    /// counts at 0.
    /// </summary>
    void BulletCountSetting()
    {
        if (PlayerPrefs.GetInt("GunNO") == 1)
        {
            ibulletCount = 20;
            miMagazineSize = 20;

        }
        if (PlayerPrefs.GetInt("GunNO") == 2)
        {
            ibulletCount = 30;
            miMagazineSize = 30;
        }
        if (PlayerPrefs.GetInt("GunNO") == 3)
        {
            ibulletCount = 40;
            miMagazineSize = 40;

        }
    }

    /// <summary>
    /// Touch input sets mbShoot when a touch in the lower-right quarter begins over a collider;
    /// later phases clear it, and so does Update after the firing call, so at most one shot is fired
    /// per tap.
    /// </summary>
    void TouchShooting()
    {
        Touch[] myTouches = Input.touches;
        for (int i = 0; i < Input.touchCount; i++)
        {
             // Only touches in the lower-right quarter of the screen count.
             if (myTouches[i].position.x > Screen.width / 2 )
            {
                 if(myTouches[i].position.y < Screen.height / 2)
                {
             if (myTouches[i].phase == TouchPhase.Began)
            {
                    RaycastHit hit;
                    // The finger's own ray only checks that a collider lies under the touch; the
                    // shot itself follows the centre ray in ShootingFunction.
                    Ray ray = Camera.main.ScreenPointToRay(myTouches[i].position);
                    if(Physics.Raycast(ray,out hit))
                    {
                        // The sound and the shot counter follow the magazine here, before
                        // ShootingFunction fires.
                        if (ibulletCount != 0)
                        {
                            miBulletShootCount++;
                            Soundhandler.Instance.PLayFireSound();
                        }
                        else
                        {
                            Soundhandler.Instance.PlayEmptySound();
                        }
                        if (myTouches[i].position.x > Screen.width / 2)
                        {
                            if (myTouches[i].position.y < Screen.height / 2)
                            {
                                if (PlayerPrefs.GetInt("GunNO") != 2)
                                {
                                    mgoGun.GetComponent<UnityEngine.Animation>().Play("GunAnim");
                                }
                                  
                                mbShoot = true;

                                // Recoil is applied only when the Control preference is 0, with
                                // the same 30-degree clamp as the mouse path.
                                if (ibulletCount != 0 && PlayerPrefs.GetInt("Control") == 0)
                                {                                   

                                    Vector3 vRotation = Camera.main.gameObject.transform.eulerAngles;
                                    vRotation.x += Random.Range(2.0f, 3.1f);

                                    if (vRotation.x > 180.0f && vRotation.x < 330.0f)
                                    {
                                        vRotation.x = 330.0f;
                                    }
                                    if (vRotation.x < 180.0f && vRotation.x > 30.0f)
                                    {
                                        vRotation.x = 30.0f;
                                    }
                                    iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", vRotation.x, "y", vRotation.y, "z", vRotation.z, "time", 0.2f));
                                }
                            }
                        }
                    }
               }
                    else if (myTouches[i].phase == TouchPhase.Ended ||myTouches[i].phase==TouchPhase.Stationary||myTouches[i].phase == TouchPhase.Moved)
                    {
                        RaycastHit hit;
                   
                        Ray ray = Camera.main.ScreenPointToRay(myTouches[i].position);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (myTouches[i].position.x > Screen.width / 2)
                            {
                                if (myTouches[i].position.y < Screen.height / 2)
                                {
                                    mbShoot = false;
                                }
                            }
                        }
                    }

                    // Lifting the finger eases the camera's Euler x back by 3 degrees, again only
                    // with rounds left and Control at 0.
                    if (myTouches[i].phase == TouchPhase.Ended)
                    {
                        if (ibulletCount != 0 && PlayerPrefs.GetInt("Control")==0)
                        {
                           iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", Camera.main.gameObject.transform.eulerAngles.x - 3.0f, "y", Camera.main.gameObject.transform.eulerAngles.y, "z", Camera.main.gameObject.transform.eulerAngles.z, "time", 0.2f));
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// Points fall off with the distance d from the centre. Within 1 unit a hit is worth 100 times
    /// the gun number; farther out it is the whole part of 100/d times the gun number. Example: d =
    /// 3 with gun 2 gives 33 times 2 = 66, and beyond 100 units a hit gives 0.
    /// </summary>
    void Scoring()
    {
        miTotalCoin = PlayerPrefs.GetInt("Coin");
        if (fHitDistance > 1.0f)
        {
            iMovetxt = (int)(100 / fHitDistance) * PlayerPrefs.GetInt("GunNO");
            miScore = miScore + iMovetxt;
        }
        else
        {
            iMovetxt = 100 * PlayerPrefs.GetInt("GunNO");
            miScore = miScore + iMovetxt;
        }
        // Accuracy is the score divided by shots times gun number, in integers. For example, 240
        // points over 3 shots with gun 2 gives 240 / 6 = 40, and a run of centre hits scores 100.
        iAccuracy = miScore / (miBulletShootCount * PlayerPrefs.GetInt("GunNO"));
        // iMoney is one tenth of the score, rounded down.
        iMoney = miScore / 10;
    }
    /// <summary>
    /// Counts the timer down by frame time and pins it at 0, so the exact-zero test below holds
    /// once time runs out. From then on every frame calls the camera's OnMouseButtonClick(true) and
    /// shows ExtraTimeScreen.
    /// </summary>
    void Gameover()
    {
        if (mfGameOverTimer > 0)
        {
            mfGameOverTimer = mfGameOverTimer - (Time.deltaTime);

        }
        else
        {
            mfGameOverTimer = 0.0f;
        }
        if (mfGameOverTimer == 0.0f)
        {
            Camera.main.GetComponent<CamaraScripts>().OnMouseButtonClick(true);
            UIHandler.ShowScreen("ExtraTimeScreen");
        }
        // Below 8 seconds the warning loop starts once; mbWarn resets when time is added back
        // above 8, so it can start again.
        if (mfGameOverTimer < 8.0f)
        {
            if (!mbWarn)
            {
                mbWarn = true;
                if (!Camera.main.GetComponent<CamaraScripts>().mbpause)
                {
                    StartCoroutine(Warning());
                }
            }

        }
        else
        {
            mbWarn = false;
        }
    }

    /// <summary>
    /// Touch firing path. It fires once when mbShoot is set and rounds remain, casting the same
    /// centre ray as Shooting and handling the hit the same way. Unlike Shooting, it does not clear
    /// a pending reload press and logs nothing.
    /// </summary>
    void ShootingFunction()
    {
        if (ibulletCount != 0)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(gameObject.transform.position));
            if (mbShoot)
            {
                if (Physics.Raycast(ray, out hit))
                {
                  
                    if (hit.collider.tag != "Bottle")
                    {
                        Vector3 position = hit.point;
                        Quaternion vFromToRotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                        position = position + vFromToRotation * Vector3.forward * 0.01f;
                        GameObject BulletHole = Instantiate(_goBullethole, position, vFromToRotation);

                        BulletHole.transform.parent = hit.collider.gameObject.transform;

                        Destroy(BulletHole, 10.0f);
                    }

                    if (hit.collider.tag == "HumanBody")
                    {
                        hit.collider.transform.parent.gameObject.GetComponent<TargetRotaion>().SetHit(true);

                    }
                    if (hit.collider.tag == "Hbody")
                    {
                        hit.collider.transform.parent.gameObject.GetComponent<LeftRight>().SetHit(true);
                    }
                    if (hit.collider.tag == "CircleMove")
                    {
                        Soundhandler.Instance.PLayBottleSound();
                        Destroy(hit.collider.gameObject);
                        miCount++;
                        if (miCount == 25)
                        {
                            _goLevelManager.GetComponent<GenarateCircleShape>().CreateCircularForm(15.0f, 15, 50.0f);
                            _goLevelManager.GetComponent<GenarateCircleShape>().CreateCircularForm(10.0f, 7, -40.0f);
                            _goLevelManager.GetComponent<GenarateCircleShape>().CreateCircularForm(5.0f, 3, 35.0f);
                            miCount = 0;
                            mfGameOverTimer = mfGameOverTimer + 20.0f;
                        }
                        GameObject explode2 = Instantiate(_goExplosion2, hit.collider.gameObject.transform.position, Quaternion.identity);
                        Destroy(explode2, 2.0f);

                    }
                    if (hit.collider.tag == "Bottle")
                    {
                        mbHit = true;
                        Soundhandler.Instance.PLayBottleSound();
                        GameObject explode = Instantiate(_goExplosion, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
                        Destroy(explode, 2.0f);
                    }

                    Vector3 vBullet = GunPoint.transform.position;
                    if (mbReload)
                    {
                        
                        GameObject goBullet = Instantiate(_goBullet, vBullet, GunPoint.transform.rotation);
                        goBullet.GetComponent<Rigidbody>().velocity = (hit.point - vBullet).normalized * 500;
                        GameObject goBulletSpark = Instantiate(_goGunSPark, vBullet, GunPoint.transform.rotation);

                       
                        --ibulletCount;
                        Destroy(goBullet, 0.3f);
                        Destroy(goBulletSpark, 0.2f);
                    }

                    //****************Score****Algo
                    //********************************************************************************************************
                    if (hit.collider.tag == "Bottle" || hit.collider.tag == "HumanBody" || hit.collider.tag == "Target" || hit.collider.tag == "CircleMove" || hit.collider.tag == "Hbody")
                    {
                        vHitSpot = hit.point;
                        if (miLevel == 1 || miLevel == 4)
                        {
                            vCenterOfobj = hit.collider.gameObject.transform.position;
                        }
                        else if(miLevel ==2)
                        {
                            vCenterOfobj = hit.collider.gameObject.transform.position;
                            vCenterOfobj.y += 3.0f;
                        }
                        else if (miLevel == 3)
                        {
                            vCenterOfobj = hit.collider.gameObject.transform.position;
                            vCenterOfobj.y += 5.5f;
                        }
                           
                        fHitDistance = Vector3.Distance(vHitSpot, vCenterOfobj);
                        Scoring();
                        if (iMovetxt != 0)
                        {
                            GameObject goText = Instantiate(_goMoveTxt);
                            goText.GetComponent<TextMesh>().text = "+" + iMovetxt.ToString("0");
                            icoin = icoin + iMovetxt;
                            if (icoin > 9)
                            {
                                PlayerPrefs.SetInt("Coin", miTotalCoin + (icoin / 10));
                                icoin = icoin % 10;
                            }
                        }
                    }
                    //***********************************************************************************************************
                }

            }
        }
    }
    /// <summary>
    /// Repeats once a second while mbWarn holds and time remains. Each pass, when not paused,
    /// flashes the blink overlay, plays the alarm and then starts a new Warning. A pause skips the
    /// flash but keeps the loop going, and time added back above 8 seconds clears mbWarn and ends
    /// it.
    /// </summary>
    IEnumerator Warning()
    {
        yield return new WaitForSeconds(1.0f);
        if (mfGameOverTimer != 0.0f)
        {
            if (mbWarn)
            {
                if (!Camera.main.GetComponent<CamaraScripts>().mbpause)
                {
                    if (mgoBlinkRed == null)
                    {
                        mgoBlinkRed = Instantiate(_goBlinkRed);
                    }
                    mgoBlinkRed.GetComponent<BlinkRed>().SetBlink();
                    Soundhandler.Instance.PLayAlarmSound();
                }

                StartCoroutine(Warning());

            }
        }
    }

    /// <summary>
    /// Removes the blink overlay if one exists; OnDestroy calls it so the overlay does not outlive
    /// this component.
    /// </summary>
    void DestroyBlink()
    {
        if (mgoBlinkRed)
        {
            Destroy(mgoBlinkRed);
            mgoBlinkRed = null;
        }

    }
    void OnDestroy()
    {
        DestroyBlink();
    }
        
    
   
}
