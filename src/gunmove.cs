/*
 * Rotates the object named "Sphere1" when a touch is dragged across this object's GUI texture.
 * Pitch and yaw build up from each moving touch's delta, scaled by frame time, and both are
 * clamped. The rotation rate drops to a third while shoot.iszoom is set.
 */
using UnityEngine;

public class gunmove : MonoBehaviour
{

    Transform player;

    float pitch;
    float yaw;
    float rotationspeed = 30f;
    
    public int invertpitch = 1;                            // invert pitch, positive=yes, negative=no 
   

    void Start()
    {
        // The lookup runs once, so the "Sphere1" object must exist when this component starts.
        player = GameObject.Find("Sphere1").transform;
      
    }

    void Update()
    {
        if (Input.touches.Length <= 0)
        {
            //No Input.
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
              
                if (guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    {
                        
                       
                        if (shoot.iszoom)
                        {//slow down rotation when zoom

                            // With a y delta of 10, rate 30 and deltaTime 0.02, pitch falls by 6
                            // degrees, or by 2 when zoomed.
                            pitch -= Input.GetTouch(i).deltaPosition.y * (rotationspeed / 3f) * invertpitch * Time.deltaTime;
                            yaw += Input.GetTouch(i).deltaPosition.x * (rotationspeed / 3f) * invertpitch * Time.deltaTime;
                        }
                        else
                        {

                            pitch -= Input.GetTouch(i).deltaPosition.y * rotationspeed * invertpitch * Time.deltaTime;
                            yaw += Input.GetTouch(i).deltaPosition.x * rotationspeed * invertpitch * Time.deltaTime;
                        }
                        pitch = Mathf.Clamp(pitch, -40, 20);
                        yaw = Mathf.Clamp(yaw, -90, 90);
                        // The stored angles are written as absolute local angles, so any rotation
                        // set elsewhere is replaced on the next drag.
                        player.transform.localEulerAngles = new Vector3(pitch, yaw, 0);
                    }



                }
            }
        }

    }

}
