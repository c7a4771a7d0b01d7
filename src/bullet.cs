/*
 * Bullet component whose collision callback is empty, so hits run nothing here.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
    void OnCollisionEnter(Collision  col)
    {

    }
}
