/*
 * Rotates a gear indicator about x toward CurrentGear times -36 degrees, easing 20% per frame;
 * gear 2 settles at -72.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour 
{
    public JCar car;
    public float factor = -36;

    float reading;

    void Start() {
    }

    void Update() 
    {
        reading = 0.8f*reading + 0.2f*car.CurrentGear*factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
