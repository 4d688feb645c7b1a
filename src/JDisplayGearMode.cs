/*
 * Tilts a switch about x toward 0 degrees in automatic mode and 35 in manual, easing 20% per
 * frame.
 */
using UnityEngine;
 
public class JDisplayGearMode : MonoBehaviour 
{
    public JControlledCar car;
    public float factor = 35;

    float reading;

    void Start() {
    }

    void Update() {
        reading = 0.8f * reading + 0.2f * (car.automatic? 0 : 1) * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
