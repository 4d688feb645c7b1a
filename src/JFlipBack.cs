/*
 * Pressing R stops the body, clears its pitch and roll, turns its heading by five times the
 * horizontal axis, wrapped to 0..360, and lifts it one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour 
{
    public JFlipBack() {
    }

    void Start() {
    }

    void Update() {
        if (Input.GetKeyDown("r")) {
            rigidbody.velocity = new Vector3(0, 0, 0);

            Vector3 r = transform.localRotation.eulerAngles;
            r.x = 0;
            r.y = Mathf.Repeat(r.y + Input.GetAxis("Horizontal")*5, 360);
            r.z = 0;

            transform.localRotation = Quaternion.Euler(r);
            transform.localPosition += Vector3.up;
        }
    }
}
