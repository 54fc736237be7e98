/*
 * Turns the object named 5 and the circle about the vertical axis with a one-finger horizontal
 * swipe, at a fixed 90 degrees per second. Each frame and each touch clears the rotate flag on
 * both carRotation components; Began stores the anchor, Moved compares x with it to pick the turn
 * direction, and Ended or Canceled sets the flags back.
 */
using UnityEngine;

public class swipe3 : MonoBehaviour
{
    private Vector3 fp;   //First touch position
    private Vector3 lp;   //Last touch position
    private float dragDistance;
    private float distance;
    private float totalRotation = 10f;    //Total rotation of the ojects in the scene
    private float totalRotation1 = 10f;
    /// <summary>
    /// At deltaTime 0.02 each Moved frame turns both objects 1.8 degrees, whatever the swipe
    /// length.
    /// </summary>
    private float degreesPerSecond = 90.0f;  //speed of rotation

    void Start()
    {
        
    }

    void Update()
    {

        foreach (Touch touch in Input.touches)
        {
            {
                // Swipe anywhere with 1 finger to rotate left/right
                GameObject car = GameObject.Find("5");
                // Object 5 and circle must be active in the scene with a carRotation attached;
                // Find only returns active objects.
                carRotation Rot = car.GetComponent<carRotation>();
                Rot.rotate = false;

                GameObject circle = GameObject.Find("circle");
                carRotation Rot1 = circle.GetComponent<carRotation>();
                Rot1.rotate = false;

                // Rotate
                if (touch.phase == TouchPhase.Began)
                {
                    // Directions are measured from this anchor, not the previous frame, for the
                    // whole touch.
                    fp = touch.position;
                }
                if (touch.phase == TouchPhase.Moved)
                {
                    lp = touch.position;  //last touch position
                    distance = lp.x - fp.x;

                    if (lp.x > fp.x)  //If the movement was to the right)
                    {
                        float eulerY = car.transform.rotation.eulerAngles.y;
                        totalRotation += Time.deltaTime * distance;
                        // AngleAxis about world up rebuilds the rotation from the Y angle alone,
                        // dropping any X or Z tilt.
                        car.transform.rotation = Quaternion.AngleAxis(eulerY - Time.deltaTime * degreesPerSecond, Vector3.up);
                        
                            float eulerY1 =circle.transform.rotation.eulerAngles.y;
                            totalRotation += Time.deltaTime * distance;
                            circle.transform.rotation = Quaternion.AngleAxis(eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up);
                            

                    }
                    else if (lp.x < fp.x)    //if the movement was to the left
                    {
                        float eulerY = car.transform.rotation.eulerAngles.y;
                        totalRotation += Time.deltaTime * distance;
                        car.transform.rotation = Quaternion.AngleAxis(eulerY + Time.deltaTime * degreesPerSecond, Vector3.up);
                        
                            float eulerY1 =circle.transform.rotation.eulerAngles.y;
                            totalRotation1 += Time.deltaTime * distance;
                            circle.transform.rotation = Quaternion.AngleAxis(eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up);
                            
                    }
                }
                 // If the finger is released
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    // Auto-spin resumes when the touch ends or is cancelled.
                    Rot1.rotate = true;
                    // The flags were cleared above in this same iteration, so they end the frame
                    // true.
                    Rot.rotate = true;
                }
            }
        }
    }
}
