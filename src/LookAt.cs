/*
 * Turns the object each late frame to face target's position.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
    public Transform target;

    void LateUpdate()
    {
        transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
    }
}
