/*
 * Replays a recorded route. Activate places the copy at the start stamp, and each physics step
 * then applies the next recorded pose, velocity, gear and inputs. The copy destroys itself once
 * playbackPos passes endPos.
 */
using UnityEngine;

public class JGhostCar : JCar
{
    public JRecordRoute playback;
    public int		playbackPos;
    public int		endPos;

    public JGhostCar() {
    }

    /// <summary>
    /// If the start stamp is not valid, the copy is destroyed instead of being shown.
    /// </summary>
    public void Activate(int startStamp, int endStamp) {
        playbackPos = startStamp;
        endPos = endStamp;
        if (playback.IsValid(playbackPos)) {
            JCarPoint	pt = playback.GetHistory(playbackPos);
            transform.localPosition = pt.pos;
            transform.localRotation = pt.rot;
            gameObject.SetActiveRecursively(true);
        }
        else {
            Destroy(gameObject);
        }
    }

    void FixedUpdate() {
        if (playback == null) return;

        float	steer = 0;
        float	accel = 0;
        int		gear = CurrentGear;

        if (playbackPos > endPos) {
            Destroy(gameObject);
            return;
        }
        JCarPoint	pt = playback.GetHistory(playbackPos++);
        steer = pt.steer;
        accel = pt.accel;
        gear = pt.gear;
        transform.localPosition = pt.pos;
        transform.localRotation = pt.rot;
        rigidbody.velocity = pt.vel;

        // The recorded gear is reached through ShiftUp or ShiftDown, not assigned directly.
        if (gear > CurrentGear) ShiftUp();
        else if (gear < CurrentGear) ShiftDown();

        HandleMotor(steer, accel);
    }
}
