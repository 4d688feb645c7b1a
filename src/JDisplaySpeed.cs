/*
 * Turns the speed needle by CurrentSpeed times 1.2 degrees and rolls the odometer dials from
 * TotalDistance. A negative distance wraps by adding 100000000.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour 
{
    public JCar car;
    public Transform[]	dials;
    public float factor = 1.2f;

    void Start() {
    }

    void Update() {
        transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed*factor, 0);

        int		dist = (int)car.TotalDistance;
        if (dist < 0) dist = 100000000 + dist;
        int		fract = dist%100;
        dist /= 100;

        // The last two digits act as a fraction that turns dial 0, and it carries to the next dial
        // only past a 9. For 1950: dial 0 reads 9.5, which is 342 degrees, and dial 1 reads 1.5,
        // which is 54 degrees.
        for (int i = 0; i < dials.Length; i++) {
            int		digit = dist%10;
            float	value = (digit + fract*0.01f)*36;
            if (digit < 9) fract = 0;
            dist /= 10;
            dials[i].localRotation = Quaternion.Euler(-value, 0, 0);
        }
    }
}
