/*
 * Turns a needle about x to the drive type: Front 0, All 51 and Back 102 degrees. It closes 20% of
 * the remaining gap each frame.
 */
using UnityEngine;
 
public class JDisplayDrive : MonoBehaviour 
{
    public JCar car;
    public float factor = 51;

    float reading;

    void Start() {
    }

    void Update() {
        int mode = 0;
        switch (car.wheelDrive) {
        case JWheelType.Front:
            mode = 0;
            break;
        case JWheelType.Back:
            mode = 2;
            break;
        case JWheelType.All:
            mode = 1;
            break;
        }
        reading = 0.8f * reading + 0.2f * mode * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
