/*
 * Turns a steer and accel pair, given on each HandleMotor call, into WheelCollider angles and
 * torques, keeping the chosen gear as an index into gears that starts at 1 and is moved only by
 * ShiftUp and ShiftDown within the array's bounds. The last inputs, the gear, speed and distance
 * are exposed read-only, which is what JRecordRoute samples each physics step.
 */
using UnityEngine;

public enum JWheelType { Front, Back, All }

[System.Serializable]
public class WheelData
{
    public WheelCollider col;
}

/// <summary>
/// A car on WheelColliders: the front wheels steer, the wheels that wheelDrive names are driven
/// through the current gear (gear 0 is reverse), and negative accel brakes.
/// </summary>
public class JCar : MonoBehaviour
{
    public WheelData[] wheels;
    public JWheelType wheelDrive = JWheelType.Back;
    public GameObject checkForActive;
    public float[] gears = { -3.5f, 3.5f, 2.2f, 1.5f, 1.1f, 0.9f };
    public float finalDrive = 3.4f;
    public float maxTorque = 120f;
    public float maxBrake = 2000f;
    public float maxSteer = 30f;

    int gear = 1;
    bool motorRunning;
    float totalDistance;
    float steerInput;
    float accelInput;

    public int CurrentGear { get { return gear; } }
    public bool MotorRunning { get { return motorRunning; } }
    /// <summary>
    /// Metres per second times 3.6 gives km/h: 10 m/s reads 36.
    /// </summary>
    public float CurrentSpeed { get { return rigidbody.velocity.magnitude * 3.6f; } }
    public float TotalDistance { get { return totalDistance; } }
    public float CurrentSteer { get { return steerInput; } }
    public float CurrentAccel { get { return accelInput; } }

    /// <summary>
    /// Engine speed from the driven wheels' rpm through the gear and the final drive.
    /// </summary>
    public float MotorRPM {
        get {
            float rpm = 0;
            int driven = 0;
            foreach (WheelData w in wheels) {
                if (!IsDriven(w)) continue;
                rpm += Mathf.Abs(w.col.rpm);
                driven++;
            }
            // Wheel rpm is averaged as absolute values, so reverse reads positive: driven wheels
            // at 100 and -120 rpm average 110, and in gear 1 that is 110 × 3.5 × 3.4 = 1309.
            return driven == 0 ? 0 : rpm / driven * Mathf.Abs(gears[gear]) * finalDrive;
        }
    }

    public void ShiftUp() {
        if (gear < gears.Length - 1) gear++;
    }

    public void ShiftDown() {
        if (gear > 0) gear--;
    }

    bool IsFront(WheelData w) {
        return transform.InverseTransformPoint(w.col.transform.position).z > 0;
    }

    bool IsDriven(WheelData w) {
        // Back drives the wheels that are not in front, Front those that are, All every wheel; a
        // wheel exactly at local z 0 counts as rear.
        return wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == IsFront(w);
    }

    public void HandleMotor(float steer, float accel) {
        steerInput = steer;
        accelInput = accel;
        motorRunning = accel != 0;
        foreach (WheelData w in wheels) {
            WheelCollider c = w.col;
            // Steer is scaled by 5 and clamped to ±maxSteer: 2 gives 10 degrees, and 6 or more
            // gives full lock at 30.
            if (IsFront(w)) c.steerAngle = Mathf.Clamp(steer * 5, -maxSteer, maxSteer);
            if (accel >= 0) {
                // With accel 1 in gear 1 each driven wheel gets 1 × 120 × 3.5 × 3.4 = 1428; gear
                // 0's negative ratio makes the torque negative, which drives backwards.
                c.motorTorque = IsDriven(w) ? accel * maxTorque * gears[gear] * finalDrive : 0;
                c.brakeTorque = 0;
            }
            else {
                c.motorTorque = 0;
                // Negative accel releases the motor and brakes every wheel: -0.5 gives a brake
                // torque of 1000.
                c.brakeTorque = -accel * maxBrake;
            }
        }
        // Distance grows only on HandleMotor calls, by the current speed times the frame's
        // deltaTime.
        totalDistance += rigidbody.velocity.magnitude * Time.deltaTime;
    }
}
