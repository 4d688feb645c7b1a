/*
 * Keeps a growing list of the car's pose, velocity, inputs and gear, one JCarPoint for each
 * FixedUpdate, for other code to read back by index; GetHistory does no bounds check, so callers
 * test the index with IsValid first.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class JCarPoint
{
    public Vector3 pos;
    public Quaternion rot;
    public Vector3 vel;
    public float steer;
    public float accel;
    public int gear;
}

/// <summary>
/// Records the car once every physics step; a stamp is the index of a recorded point.
/// </summary>
public class JRecordRoute : MonoBehaviour
{
    public JCar car;

    List<JCarPoint> history = new List<JCarPoint>();

    void FixedUpdate() {
        JCarPoint pt = new JCarPoint();
        // Local position and rotation, so the points are relative to the car's parent.
        pt.pos = car.transform.localPosition;
        pt.rot = car.transform.localRotation;
        pt.vel = car.rigidbody.velocity;
        pt.steer = car.CurrentSteer;
        pt.accel = car.CurrentAccel;
        pt.gear = car.CurrentGear;
        history.Add(pt);
    }

    public int GetPos() {
        // -1 before the first physics step, so IsValid(GetPos()) is false then.
        return history.Count - 1;
    }

    public bool IsValid(int stamp) {
        return stamp >= 0 && stamp < history.Count;
    }

    public JCarPoint GetHistory(int stamp) {
        return history[stamp];
    }
}
