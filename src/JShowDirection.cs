/*
 * Points an arrow horizontally at finish.Target(), relative to the car's rotation. Within about
 * 0.32 units it keeps its last direction, so LookRotation never gets a near-zero vector.
 */
using UnityEngine;
 
public class JShowDirection : MonoBehaviour
{
    public JFinish	finish;
    public JCar		car;

    public JShowDirection() {
    }

    void Update() {
        Vector3	v = finish.Target() - car.transform.position;
        v.y = 0;
        if (v.sqrMagnitude < 0.1) return;
        transform.rotation = Quaternion.LookRotation(v)*Quaternion.Inverse(car.transform.rotation);
    }
}
