/*
 * Turns the selected car and the shared circle about the vertical axis with a one-finger
 * horizontal swipe. Each frame, for every touch, it reads the saved MyCar index, finds the
 * matching scene object, and clears the rotate flag on both objects' carRotation components. A
 * touch's Began phase stores the anchor point. Each Moved frame compares the current x with that
 * anchor and turns both objects a fixed amount in the matching direction. Ended or Canceled sets
 * the flags back, and the fp, lp and distance fields are shared by every touch and every branch.
 */
using UnityEngine;

public class swipe2 : MonoBehaviour
{
	/// <summary>
	/// Stored as Vector3 from the Vector2 touch position, so z is 0; only x is compared.
	/// </summary>
	Vector3 fp;   //First touch position
	Vector3 lp;   //Last touch position
    private float dragDistance;
    /// <summary>
    /// Signed horizontal offset of the latest Moved position from the anchor; positive means right
    /// of it.
    /// </summary>
    private float distance;
	/// <summary>
	/// Starts at 10 and gains deltaTime times distance on each turning frame of the car.
	/// </summary>
	private float totalRotation = 10f;
	/// <summary>
	/// Same sum for the circle, fed from the circle's turning steps.
	/// </summary>
	private float totalRotation1 = 10f;
	/// <summary>
	/// Turn rate in degrees per second; the angle per frame is this times deltaTime, whatever the
	/// swipe length.
	/// </summary>
	private float degreesPerSecond = 50.0f;

    void Start()
    {
        
    }

    /// <summary>
    /// Runs once per frame; the body repeats per active touch, so two fingers can turn the objects
    /// twice in a frame and overwrite each other's anchor.
    /// </summary>
    void Update()
    {

        foreach (Touch touch in Input.touches){
			// Read on every touch of every frame; with no saved key GetInt yields 0, which selects
			// object 1.
			int CAR = PlayerPrefs.GetInt("MyCar");
			// Index 0 selects the object named 1; each later index n uses name n plus 1, and
			// values outside 0 to 6 match no branch, so the touch does nothing.
			if (CAR == 0) {


				{
					// Swipe anywhere with 1 finger to rotate left/right
						GameObject car = GameObject.Find("1");
						// The named object and circle must be active in the scene with a
						// carRotation attached; Find only returns active objects.
						carRotation Rot = car.GetComponent<carRotation> ();
						// Cleared on every frame a touch exists, not only at Began, so the flag
						// stays off for the whole swipe.
						Rot.rotate = false;

						// The same circle object is shared by all seven branches and turns in step
						// with whichever car is selected.
						GameObject circle = GameObject.Find("circle");
						carRotation Rot1 = circle.GetComponent<carRotation>();
						Rot1.rotate = false;

						// Rotate
						if (touch.phase == TouchPhase.Began) {
							// The anchor is set once per touch; every later direction is measured
							// from here, not from the previous frame.
							fp = touch.position;
						}
						// Stationary frames skip this block, so a held finger turns nothing.
						if (touch.phase == TouchPhase.Moved) {
							lp = touch.position;  //last touch position
							// Example: fp.x 300 and lp.x 340 give distance 40, taking the right
							// branch.
							distance = lp.x - fp.x;

							// Only the side of the anchor matters: dragging right, then back left
							// but still right of fp, keeps turning the same way; equal x turns
							// nothing.
							if (lp.x > fp.x) {
								float eulerY = car.transform.rotation.eulerAngles.y;
								// With deltaTime 0.02 and distance 40 this adds 0.8.
								totalRotation += Time.deltaTime * distance;
								// AngleAxis about world up rebuilds the rotation from the Y angle
								// alone, so any X or Z tilt is dropped; at deltaTime 0.02 the Y
								// angle falls by 1 degree.
								car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

								float eulerY1 = circle.transform.rotation.eulerAngles.y;
								totalRotation1 += Time.deltaTime * distance;
								// The circle gets the identical step, so its Y offset from the car
								// holds while both are driven here.
								circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



							} else if (lp.x < fp.x) {
								// Left of the anchor: the mirror case, raising Y by the same
								// amount; distance is negative here, so the sums shrink.
								float eulerY = car.transform.rotation.eulerAngles.y;
								totalRotation += Time.deltaTime * distance;
								car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

								float eulerY1 = circle.transform.rotation.eulerAngles.y;
								totalRotation1 += Time.deltaTime * distance;
								circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
							}
						}
					// Auto-spin resumes when the touch ends or is cancelled. Both objects restart
					// from wherever the swipe left them.
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						// Both flags were cleared earlier in this same iteration, so setting them
						// here leaves them true at the end of the frame.
						Rot1.rotate = true;
						Rot.rotate = true;
						}
					}
				
	
				}

			else if (CAR == 1) {

				{

				// Swipe anywhere with 1 finger to rotate left/right
				GameObject car = GameObject.Find("2");
				// Index 1 selects object 2; the steps match the first branch and share the fp
				// anchor, so a swipe begun under one saved index carries on under another.
				carRotation Rot = car.GetComponent<carRotation> ();
				Rot.rotate = false;

				GameObject circle = GameObject.Find("circle");
				carRotation Rot1 = circle.GetComponent<carRotation>();
				Rot1.rotate = false;

				// Rotate
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
				}
				if (touch.phase == TouchPhase.Moved) {
					lp = touch.position;  //last touch position
					distance = lp.x - fp.x;

					if (lp.x > fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



					} else if (lp.x < fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
					}
				}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						Rot1.rotate = true;
						Rot.rotate = true;
					}
				}


			}
				else if (CAR == 2) {

					{

					// Swipe anywhere with 1 finger to rotate left/right
					GameObject car = GameObject.Find("3");
					// Index 2 selects object 3 and repeats the same clear, anchor, turn and
					// restore steps on it and the circle.
					carRotation Rot = car.GetComponent<carRotation> ();
						Rot.rotate = false;

					GameObject circle = GameObject.Find("circle");
					carRotation Rot1 = circle.GetComponent<carRotation>();
						Rot1.rotate = false;

						// Rotate
					if (touch.phase == TouchPhase.Began) {
						fp = touch.position;
					}
					if (touch.phase == TouchPhase.Moved) {
						lp = touch.position;  //last touch position
						distance = lp.x - fp.x;

						if (lp.x > fp.x) {
							float eulerY = car.transform.rotation.eulerAngles.y;
							totalRotation += Time.deltaTime * distance;
							car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

							float eulerY1 = circle.transform.rotation.eulerAngles.y;
							totalRotation1 += Time.deltaTime * distance;
							circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



						} else if (lp.x < fp.x) {
							float eulerY = car.transform.rotation.eulerAngles.y;
							totalRotation += Time.deltaTime * distance;
							car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

							float eulerY1 = circle.transform.rotation.eulerAngles.y;
							totalRotation1 += Time.deltaTime * distance;
							circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
						}
					}
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							Rot1.rotate = true;
							Rot.rotate = true;
						}
					}

				
					}

			else if (CAR == 3) {

				{

				// Swipe anywhere with 1 finger to rotate left/right
				GameObject car = GameObject.Find("4");
				// Index 3 selects object 4; as in every branch, the car and circle are looked up
				// by name on each touch of each frame.
				carRotation Rot = car.GetComponent<carRotation> ();
				Rot.rotate = false;

				GameObject circle = GameObject.Find("circle");
				carRotation Rot1 = circle.GetComponent<carRotation>();
				Rot1.rotate = false;

				// Rotate
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
				}
				if (touch.phase == TouchPhase.Moved) {
					lp = touch.position;  //last touch position
					distance = lp.x - fp.x;

					if (lp.x > fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



					} else if (lp.x < fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
					}
				}
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							Rot1.rotate = true;
							Rot.rotate = true;
						}
					}


				}

			else if (CAR == 4) {

				{

				// Swipe anywhere with 1 finger to rotate left/right
				GameObject car = GameObject.Find("5");
				// Index 4 selects object 5, the same object swipe3 turns.
				carRotation Rot = car.GetComponent<carRotation> ();
				Rot.rotate = false;

				GameObject circle = GameObject.Find("circle");
				carRotation Rot1 = circle.GetComponent<carRotation>();
				Rot1.rotate = false;

				// Rotate
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
				}
				if (touch.phase == TouchPhase.Moved) {
					lp = touch.position;  //last touch position
					distance = lp.x - fp.x;

					if (lp.x > fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



					} else if (lp.x < fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
					}
				}
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							Rot1.rotate = true;
							Rot.rotate = true;
						}
					}


				}

			else if (CAR == 5) {

				{

				// Swipe anywhere with 1 finger to rotate left/right
				GameObject car = GameObject.Find("6");
				// Index 5 selects object 6; its turn rate is the shared 50 degrees per second
				// field.
				carRotation Rot = car.GetComponent<carRotation> ();
				Rot.rotate = false;

				GameObject circle = GameObject.Find("circle");
				carRotation Rot1 = circle.GetComponent<carRotation>();
				Rot1.rotate = false;

				// Rotate
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
				}
				if (touch.phase == TouchPhase.Moved) {
					lp = touch.position;  //last touch position
					distance = lp.x - fp.x;

					if (lp.x > fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



					} else if (lp.x < fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
					}
				}
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							Rot1.rotate = true;
							Rot.rotate = true;
						}
					}


				}

			else if (CAR == 6) {

				{

				// Swipe anywhere with 1 finger to rotate left/right
				GameObject car = GameObject.Find("7");
				// Index 6 selects object 7, the last branch; larger saved values reach no branch
				// and leave every flag untouched.
				carRotation Rot = car.GetComponent<carRotation> ();
				Rot.rotate = false;

				GameObject circle = GameObject.Find("circle");
				carRotation Rot1 = circle.GetComponent<carRotation>();
				Rot1.rotate = false;

				// Rotate
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
				}
				if (touch.phase == TouchPhase.Moved) {
					lp = touch.position;  //last touch position
					distance = lp.x - fp.x;

					if (lp.x > fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY - Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 - Time.deltaTime * degreesPerSecond, Vector3.up); 



					} else if (lp.x < fp.x) {
						float eulerY = car.transform.rotation.eulerAngles.y;
						totalRotation += Time.deltaTime * distance;
						car.transform.rotation = Quaternion.AngleAxis (eulerY + Time.deltaTime * degreesPerSecond, Vector3.up); 

						float eulerY1 = circle.transform.rotation.eulerAngles.y;
						totalRotation1 += Time.deltaTime * distance;
						circle.transform.rotation = Quaternion.AngleAxis (eulerY1 + Time.deltaTime * degreesPerSecond, Vector3.up); 
					}
				}
						// Restores both flags when the finger lifts, mirroring the earlier
						// branches.
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							Rot1.rotate = true;
							Rot.rotate = true;
						}
					}


				}

            }
		}
}
