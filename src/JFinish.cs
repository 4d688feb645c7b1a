using UnityEngine;

/// <summary>
/// A finish line: JShowDirection points at it, and each time the player's car crosses it the
/// ghosts are told to spawn.
/// </summary>
public class JFinish : MonoBehaviour
{
    public JSpawnGhosts ghosts;

    public Vector3 Target() {
        return transform.position;
    }

    void OnTriggerEnter(Collider colInfo) {
        if (colInfo.attachedRigidbody && colInfo.attachedRigidbody.GetComponent<JControlledCar>())
            ghosts.DoSpawn();
    }
}
