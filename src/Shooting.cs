/*
 * On each left mouse press, spawns a bullet prefab half a unit above the object named Gun(Clone),
 * which Start finds by name, using the gun's rotation. LoadBullet instead spawns one at the
 * prefab's own placement and keeps it.
 */
using UnityEngine;

public class Shooting : MonoBehaviour {
    public GameObject _goGun;
    public GameObject _goBullet;
    GameObject mgoBullet;
	// Use this for initialization
	void Start () {
        _goGun = GameObject.Find("Gun(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
        BulletShooting();
	}
    void BulletShooting()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 vBullet = _goGun.transform.position;
            vBullet.y = _goGun.transform.position.y+0.5f;

            Instantiate(_goBullet,vBullet , _goGun.transform.rotation);
        }


    }
    void LoadBullet()
    {
        mgoBullet = Instantiate(_goBullet);
    }
}
