/*
 * Turns a tachometer needle about y to MotorRPM times 0.0372, or back to zero while the motor is
 * off; 2700 RPM reads about 100 degrees.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour 
{
    public JCar car;
    public float factor = 0.0372f;

    float reading;

    void Start() {
    }

    void Update() {
        reading = 0.8f * reading + 0.2f * (car.MotorRunning ? car.MotorRPM * factor: 0);
        transform.localRotation = Quaternion.Euler(0, reading, 0);
    }
}
