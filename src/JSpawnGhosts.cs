/*
 * Each DoSpawn call records the current stamp. From the second call on, it also clones the ghost
 * template to replay the stretch from the previous stamp to this one.
 */
using UnityEngine;

public class JSpawnGhosts : MonoBehaviour 
{
    public JGhostCar original;
    public JRecordRoute record;

    int		lastSaved = -1;

    void Spawn(int startStamp, int endStamp) {
        JGhostCar	car = (JGhostCar) Instantiate(original);
        car.Activate(startStamp, endStamp);
    }
    public void DoSpawn() {
        int		lastStamp = record.GetPos();
        if (lastSaved >= 0) Spawn(lastSaved, lastStamp);
        lastSaved = lastStamp;
    }
}
