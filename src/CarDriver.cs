/*
 * Drives a car built from four WheelColliders using keyboard, touch buttons, tilt or an on-screen
 * stick, and also handles boosts, turn indicators, reset-to-track and checkpoints. Each Update
 * calls moveCar to set motor, brake and steer values, then wheelPossision to place the visible
 * wheel meshes, then GetHited to read the surfaces under the rear wheels, and samples the stick
 * last. Boosts from the button or from tagged pads raise maxTroque and topSpeed and start
 * coroutines that later restore them from maxt and maxs, which Start captures. PlayerPrefs keys
 * choose the driven wheels and the input mode on every frame. Objects found by name supply the
 * sound, camera and checkpoint state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarDriver : MonoBehaviour
{
    /// <summary>
    /// Motor torque for the driven wheels, and also the size of the extra push along the body's
    /// right axis; boosts overwrite it and later restore it from maxt.
    /// </summary>
    public float maxTroque = 300f;
	public float revMaxTroque = 150f;
	/// <summary>
	/// Limit in km/h that speed is compared against; above it the driven wheels get no torque and
	/// are braked with decellarationSpeed. It is also the divisor of speedFactor when steering.
	/// </summary>
	public int topSpeed = 300;
    /// <summary>
    /// Brake torque applied when no drive input is held, or when speed is above topSpeed.
    /// </summary>
    public float decellarationSpeed = 30f;

    /// <summary>
    /// Holds the steer angle for input mode 4, copied from currentsteer each frame that a side flag
    /// is set.
    /// </summary>
    float currentsteer1 = 0.02f;
    public Transform stick123;
    public Transform ResetPoint;
	/// <summary>
	/// Filled by getPathForReset with the children of ResetPoint; ResetCar picks the nearest one.
	/// </summary>
	public List<Transform> path ;
	private Transform[] path_objs;
   
    /// <summary>
    /// Filled by GetGroundHit in GetHited; only the two rear hits are read.
    /// </summary>
    WheelHit WheelHitRL ;
	WheelHit WheelHitRR ;
	WheelHit WheelHitFL ;
	WheelHit WheelHitFR ;
	
	/// <summary>
	/// Steer angles in degrees at rest and at full speedFactor; input mode 1 blends between them
	/// with Mathf.Lerp.
	/// </summary>
	private float lowspeedSteer = 30f;
	private float highspeedsteer = 5f;
	private Transform closestTransform;
	
	/// <summary>
	/// Set by the touch steering buttons and checked together with the arrow keys in input mode 1.
	/// </summary>
	public bool leftCheckB;
	public bool rightCheckB;
    
    WheelFrictionCurve FrontleftCorve;
	WheelFrictionCurve FrontrightCorve;
	WheelFrictionCurve RearleftCorve;
	WheelFrictionCurve RearrightCorve;

    float slipSidewayFriction; 
	float slipForwordFriction;
	/// <summary>
	/// Body speed in km/h, recomputed inside the drive branches of moveCar.
	/// </summary>
	public float speed ; 


    public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;

    /// <summary>
    /// Steer flags for input mode 4, set from outside; the angle itself comes from currentsteer.
    /// </summary>
    public bool leftCheck = false;
	public bool rightCheck= false;

	/// <summary>
	/// Touch drive flags set by the touchDown/touchUp handlers; a button boost also forces forCheck
	/// on.
	/// </summary>
	bool forCheck = false;
	bool revCheck= false;

    public bool des = false;
   public bool collide = true;

   /// <summary>
   /// Rounded speed estimate taken from wheel rpm; its sign shows which way the wheel rolls.
   /// </summary>
   public float currentSpeed ;
	public float currentsteer ; 
  /// <summary>
  /// Button boosts left; BusterStart spends one and tt1 shows the count.
  /// </summary>
  public  int BUSTERPOWER=2;

    public float speedFactor = 0; 

    public bool bust = true;
    public Vector3 centerofMass1 ; 

    public Rigidbody rb;
    float stickX ; 

    /// <summary>
    /// Brake torque used when the drive input points against the way the wheels are rolling, so the
    /// car stops before it drives the other way.
    /// </summary>
    public float brakeTroque;
    /// <summary>
    /// Read each frame from the rear0 preference: 0 drives the rear wheels, 1 drives all four, and
    /// any other value drives the front wheels.
    /// </summary>
    int driveLayout;
    Quaternion rotation;
    float sli;

    /// <summary>
    /// Base torque and top speed saved in Start; the boost coroutines restore from these.
    /// </summary>
    float maxt ;
    int maxs ;
    
    void Start()
    {
        // These copies must be taken before any boost changes maxTroque or topSpeed, because the
        // restore code reads them.
        maxt = maxTroque;
        maxs = topSpeed;
        tt1.text = "" + BUSTERPOWER;
        // The camera is found by object name; motion blur stays off until a button boost turns it
        // on.
        GameObject cam = GameObject.Find("MainCamera");
        UnityStandardAssets.ImageEffects.MotionBlur motionBlur = cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
        motionBlur.enabled = false;
        // The center of mass is set before rb is cached; both calls reach the same Rigidbody on
        // this object.
        GetComponent<Rigidbody>().centerOfMass = centerofMass1;
        rb = GetComponent<Rigidbody>();
		// Reset points are gathered once here; ResetCar only reads path.
		getPathForReset ();
		fuelalert = false;

      carCamera = cam.GetComponent<CarCamera>();
        // Indicator and reverse lights start off; the blink coroutines and touchDownBack switch
        // them on.
        indicatorleft.enabled = false;
        indicatorright.enabled = false;
        leftback.enabled = false;
        rightback.enabled = false;
        dust.SetActive(false);
    }

    /// <summary>
    /// Toggles the right indicator light every 0.1 s, so one on-off cycle takes 0.2 s. It runs
    /// until it is stopped by name from rightindicator or leftindicator.
    /// </summary>
    IEnumerator blinkright()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            indicatorright.enabled = !indicatorright.enabled;
        }
    }
    /// <summary>
    /// Left-side twin of blinkright, with the same 0.1 s toggle.
    /// </summary>
    IEnumerator blinkleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
          indicatorleft.enabled = !indicatorleft.enabled;
            
        }
    }
    public Texture2D speedometerdial;
    public Texture2D speedometerpointer;
    public Vector2 pivotpoint;
    public Text tt1;
    public RawImage sirenoff;
    public Texture s1;
    public Texture s2;
    /// <summary>
    /// 0 means the left indicator is off and 1 means it is on; sirenindex2 does the same for the
    /// right side.
    /// </summary>
    int sirenindex;

    public RawImage rightindi;
    public Texture r1;
    public Texture r2;
    int sirenindex2; 
    /// <summary>
    /// Toggles the left indicator. Switching it on sets sirenindex2 to 1 before calling
    /// rightindicator, which then takes its off branch, stops the right blinker and shows r2, so
    /// only one side blinks at a time. Switching it off also darkens the light, because the
    /// coroutine may have stopped while the light was lit.
    /// </summary>
    public void leftindicator()
    {
        if(sirenindex == 0)
        {
            sirenoff.texture = s1;
            sirenindex = 1;
            StartCoroutine("blinkleft");
            StopCoroutine("blinkright");
            sirenindex2 = 1;
            rightindicator();

        }
        else
        {
            sirenoff.texture = s2;
            sirenindex = 0;
            StopCoroutine("blinkleft");
            indicatorleft.enabled = false;
        }
        
    }
    /// <summary>
    /// Mirror of leftindicator: turning the right side on forces sirenindex to 1, so the call to
    /// leftindicator runs its off branch and shuts the left blinker.
    /// </summary>
    public void rightindicator()
    {
        if (sirenindex2 == 0)
        {
            rightindi.texture = r1;
            sirenindex2 = 1;
            StartCoroutine("blinkright");
            StopCoroutine("blinkleft");
            sirenindex = 1;
            leftindicator();
        }
        else
        {
            rightindi.texture = r2;
            sirenindex2 = 0;
            StopCoroutine("blinkright");
            indicatorright.enabled = false;
        }
      
    }



    public Light indicatorleft;
    public Light indicatorright;
    public Light leftback;
    public Light rightback;
    CarCamera JavaScript;


    public GameObject dust;
    /// <summary>
    /// Rebuilds path from scratch with every transform under ResetPoint except ResetPoint itself.
    /// </summary>
    void getPathForReset()
	{

        // GetComponentsInChildren includes ResetPoint itself; the check below leaves it out.
        path_objs = ResetPoint.GetComponentsInChildren<Transform>();

        path = new List<Transform>();
    

		foreach (Transform path_obj in path_objs)
		{
			if(path_obj!=ResetPoint)
			{
                // foreach keeps going over the array it started with, so reassigning path_objs
                // here does not change which children are visited.
                path_objs = ResetPoint.GetComponentsInChildren<Transform>();

                path.Add(path_obj);
			}
		}

	}

    /// <summary>
    /// Spends one boost charge. Torque goes to 1500 and topSpeed to 1000 for ten seconds, and
    /// forCheck is set so the forward branch of moveCar drives the car even with no input; motion
    /// blur is switched on. With no charges left, nothing happens.
    /// </summary>
    public void BusterStart()
    {
        if(BUSTERPOWER>0)
        {
            BUSTERPOWER=BUSTERPOWER-1;
            tt1.text = "" + BUSTERPOWER;
            maxTroque = 1500;
            topSpeed = 1000;
            forCheck = true;
            StartCoroutine("BusterOff");
            GameObject cam = GameObject.Find("MainCamera");
            UnityStandardAssets.ImageEffects.MotionBlur motionBlur = cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
            motionBlur.enabled = true;
        }
    }
    /// <summary>
    /// After 10 s, clears forCheck, puts torque and top speed back to the values saved in Start,
    /// and turns blur off. It re-enables the PlayArea gas button, and the boost button only while
    /// charges remain. Clearing forCheck also releases a held touch-forward press until the next
    /// touchDown.
    /// </summary>
    IEnumerator BusterOff()
    {
        yield return new WaitForSeconds(10f);
        forCheck = false;
        maxTroque = maxt;
        topSpeed = maxs;
        GameObject cam = GameObject.Find("MainCamera");
        UnityStandardAssets.ImageEffects.MotionBlur motionBlur = cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
        motionBlur.enabled = false;
        PlayArea pl = cam.GetComponent<PlayArea>();

        if (BUSTERPOWER > 0)
        {
            pl.Buster.interactable = true;
        }
        pl.gas123.interactable = true;
        StopCoroutine("BusterOff");

    }


    /// <summary>
    /// Drive forces and steering are set first, then the wheel meshes are placed, then the ground
    /// under the rear wheels is checked for pads and dust.
    /// </summary>
    void Update()
	{
        moveCar();
		wheelPossision ();
		GetHited();

       // Input_Controllers picks the steering mode in moveCar: 1 keys or touch buttons, 2 tilt, 3
       // on-screen stick, 4 currentsteer set from outside. Only mode 3 reads the stick position
       // into stickX.
       int inputController = PlayerPrefs.GetInt("Input_Controllers");
        if (inputController == 3)
        {
            stickX = stick123.localPosition.x;
        }
    }


    /// <summary>
    /// Places each visible wheel. A ray cast down from the collider, as long as radius plus
    /// suspension travel, looks for ground; on a hit the mesh goes to the hit point raised by one
    /// radius, so the tire rests on the surface. With no hit, the mesh hangs at full suspension
    /// drop below the collider. Only positions are set here, not rotations.
    /// </summary>
    public void wheelPossision()
	{
        RaycastHit RayHit;
        Vector3 HitPos;
        if (Physics.Raycast(FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out RayHit, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance))
        {
            HitPos = RayHit.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;   
        }
        else
        {
            HitPos = FrontLeftWheel.transform.position - (FrontLeftWheel.transform.up * (FrontLeftWheel.suspensionDistance));
        }
        FL.transform.position = HitPos;
        if (Physics.Raycast(RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out RayHit, RearLeftWheel.radius + RearLeftWheel.suspensionDistance))
        {
            HitPos = RayHit.point + RearLeftWheel.transform.up * RearLeftWheel.radius;  
        }
        else
        {
            HitPos = RearLeftWheel.transform.position - (RearLeftWheel.transform.up * (RearLeftWheel.suspensionDistance));
        }
        RL.transform.position = HitPos;
        if (Physics.Raycast(FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out RayHit, FrontRightWheel.radius + FrontRightWheel.suspensionDistance))
        {
            HitPos = RayHit.point + FrontRightWheel.transform.up * FrontRightWheel.radius; 
        }
        else
        {
            HitPos = FrontRightWheel.transform.position - ( FrontRightWheel.transform.up * (FrontRightWheel.suspensionDistance));
        }
        FR.transform.position = HitPos;
        if (Physics.Raycast(RearRightWheel.transform.position, -RearRightWheel.transform.up, out RayHit, RearRightWheel.radius + RearRightWheel.suspensionDistance))
        {
            HitPos = RayHit.point + RearRightWheel.transform.up * RearRightWheel.radius; 
        }
        else
        {
            HitPos = RearRightWheel.transform.position - (RearRightWheel.transform.up * (RearRightWheel.suspensionDistance));
        }
        RR.transform.position = HitPos;   

		}

    

    /// <summary>
    /// Sets motor and brake torque for the drive layout, then steer angles for the input mode, then
    /// applies the space handbrake last so it overrides both. Within each layout, a pad boost comes
    /// first, then forward input, then reverse, then coasting.
    /// </summary>
    public void moveCar()
    {
        GameObject soundObject = GameObject.Find("forSound");
        BGSound sound = soundObject.GetComponent<BGSound>();
        // speed still holds last frame's value here; the branches below recompute it.
        sound.CurentSpeed = speed;

        driveLayout = PlayerPrefs.GetInt("rear0");
        if (driveLayout == 0)
        {
            // While a pad boost is active, the car is driven at maxTroque regardless of input
            // until speed passes topSpeed.
            if (boosEnable)
            {
                // Rigidbody speed in m/s times 3.6 gives km/h, so 25 m/s reads as 90.
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {
                    RearLeftWheel.motorTorque = maxTroque;  
                    RearRightWheel.motorTorque = maxTroque;
                    // The extra push goes along the body's local right axis, which suggests the
                    // model faces +X; reversing below pushes along -right.
                    rb.AddForce(transform.right * maxTroque);
                    RearLeftWheel.brakeTorque = -1f;
                    RearRightWheel.brakeTorque = -1f;
                }
                else
                {
                    RearLeftWheel.motorTorque = -1f;
                    RearRightWheel.motorTorque = -1f;   
                    RearLeftWheel.brakeTorque = decellarationSpeed;
                    RearRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else if (forCheck || Input.GetKey("up"))
            {
                speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
                speedFactor = speedFactor * 3.2f;
                // Wheel speed estimate from radius and rpm, whose sign follows rpm. With radius
                // 0.4 and 500 rpm: 6 * 0.4 * 500 * 60 / 1000 = 72.
                currentSpeed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
                currentSpeed = Mathf.Round(currentSpeed);

                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {
                
                    // If the wheels still turn backward while forward is held, they are braked
                    // with brakeTroque until they stop, and only then does the else branch apply
                    // drive. motorTorque is not changed here and keeps its last value.
                    if (currentSpeed < 0f)
                    {
                        RearLeftWheel.brakeTorque = brakeTroque;  
                        RearRightWheel.brakeTorque = brakeTroque;
                    }
                    else
                    {

                        RearLeftWheel.brakeTorque = 0;  
                        RearRightWheel.brakeTorque = 0;
                        FrontLeftWheel.brakeTorque = 0;
                        FrontRightWheel.brakeTorque = 0;
                        RearLeftWheel.motorTorque = maxTroque;  
                        RearRightWheel.motorTorque = maxTroque;
                        rb.AddForce(transform.right * maxTroque);
                
                    }
                }
                else
                {
                    RearLeftWheel.motorTorque = 0;  
                    RearRightWheel.motorTorque = 0;
                    RearLeftWheel.brakeTorque = decellarationSpeed;
                    RearRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else if (revCheck || Input.GetKey("down"))
            {
                currentSpeed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
                currentSpeed = Mathf.Round(currentSpeed);

                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {  
                    // Mirror of the forward case: wheels still rolling forward get brakeTroque
                    // first, and reverse torque is applied only once currentSpeed is zero or
                    // negative.
                    if (currentSpeed > 0f)
                    {
                        RearLeftWheel.brakeTorque = brakeTroque;  
                        RearRightWheel.brakeTorque = brakeTroque; 
                    }
                    else
                    {
                    
                        RearLeftWheel.brakeTorque = 0;  
                        RearRightWheel.brakeTorque = 0;
                        FrontLeftWheel.brakeTorque = 0;
                        FrontRightWheel.brakeTorque = 0;
                        // Reverse uses revMaxTroque, which defaults to half of maxTroque (150
                        // against 300), and the push goes along -right.
                        RearLeftWheel.motorTorque = -revMaxTroque;
                        RearRightWheel.motorTorque = -revMaxTroque; 
                        rb.AddForce(transform.right * (-revMaxTroque)); 
                    }
                }
                else
                {
                    RearLeftWheel.motorTorque = 0;  
                    RearRightWheel.motorTorque = 0;
                    RearLeftWheel.brakeTorque = decellarationSpeed;
                    RearRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else
            {
                // Coasting: no torque, and the driven wheels are braked by decellarationSpeed so
                // the car slows by itself.
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                RearLeftWheel.motorTorque = 0;  
                RearRightWheel.motorTorque = 0;
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;


			}
        }
        else if(driveLayout == 1)
        {
            // All-wheel layout: the same branch order as the rear layout, but torque and brakes
            // are set on all four wheels.
            if (boosEnable)
            {
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {
                    RearLeftWheel.motorTorque = maxTroque;  
                    RearRightWheel.motorTorque = maxTroque; 
                    rb.AddForce(transform.right * maxTroque);
                    RearLeftWheel.brakeTorque = -1f;
                    RearRightWheel.brakeTorque = -1f;
                }
                else
                {
                    RearLeftWheel.motorTorque = -1f;
                    RearRightWheel.motorTorque = -1f;  
                    RearLeftWheel.brakeTorque = decellarationSpeed;
                    RearRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else if(forCheck || Input.GetKey("up"))
            {
                currentSpeed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
                currentSpeed = Mathf.Round(currentSpeed);
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {
                
                    if (currentSpeed < 0f)
                    {
                        RearLeftWheel.brakeTorque = brakeTroque;  
                        RearRightWheel.brakeTorque = brakeTroque; 
                        FrontLeftWheel.brakeTorque = brakeTroque;  
                        FrontRightWheel.brakeTorque = brakeTroque; 
                    }
                    else
                    {
                        RearLeftWheel.brakeTorque = 0;  
                        RearRightWheel.brakeTorque = 0;
                        FrontLeftWheel.brakeTorque = 0;  
                        FrontRightWheel.brakeTorque = 0; 
                        RearLeftWheel.motorTorque = maxTroque;  
                        RearRightWheel.motorTorque = maxTroque;
                        FrontLeftWheel.motorTorque = maxTroque;  
                        FrontRightWheel.motorTorque = maxTroque;
                        rb.AddForce(transform.right * maxTroque);
                
                    }
                }
                else
                {
                    FrontLeftWheel.motorTorque = 0;  
                    FrontRightWheel.motorTorque = 0;
                    RearLeftWheel.motorTorque = 0;  
                    RearRightWheel.motorTorque = 0;
                    RearLeftWheel.brakeTorque = decellarationSpeed;
                    RearRightWheel.brakeTorque = decellarationSpeed;
                    FrontLeftWheel.brakeTorque = decellarationSpeed;
                    FrontRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else if(revCheck || Input.GetKey("down"))
            {
                currentSpeed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
                currentSpeed = Mathf.Round(currentSpeed);
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {  
                    if (currentSpeed > 0f)
                    {
                        FrontLeftWheel.brakeTorque = brakeTroque;  
                        FrontRightWheel.brakeTorque = brakeTroque;  
                        RearLeftWheel.brakeTorque = brakeTroque;  
                        RearRightWheel.brakeTorque = brakeTroque;   
                    }
                    else
                    {
                    
                        FrontLeftWheel.brakeTorque = 0;  
                        FrontRightWheel.brakeTorque = 0;
                        RearLeftWheel.brakeTorque = 0;  
                        RearRightWheel.brakeTorque = 0;
                       
                        FrontLeftWheel.motorTorque = -revMaxTroque;
                        FrontRightWheel.motorTorque = -revMaxTroque;
                        RearLeftWheel.motorTorque = -revMaxTroque;
                        RearRightWheel.motorTorque = -revMaxTroque; 
                        rb.AddForce(transform.right * (-revMaxTroque)); 
                    }
                }
                else
                {
                    FrontLeftWheel.motorTorque = 0;  
                    FrontRightWheel.motorTorque = 0;
                    RearLeftWheel.motorTorque = 0;  
                    RearRightWheel.motorTorque = 0;
                    RearLeftWheel.brakeTorque = decellarationSpeed;
                    RearRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else
            {
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                FrontLeftWheel.motorTorque = 0;
                FrontRightWheel.motorTorque = 0;
                RearLeftWheel.motorTorque = 0;  
                RearRightWheel.motorTorque = 0;
                FrontLeftWheel.brakeTorque = decellarationSpeed;
                FrontRightWheel.brakeTorque = decellarationSpeed;
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;

			}
        }
        else
        {
            // Any other rear0 value drives only the front wheels, and wheel speed is read from
            // FrontLeftWheel instead.
            if (boosEnable)
            {
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {
                    FrontLeftWheel.motorTorque = maxTroque;  
                    FrontRightWheel.motorTorque = maxTroque; 
                    rb.AddForce(transform.right * maxTroque);
                    FrontLeftWheel.brakeTorque = -1f;
                    FrontRightWheel.brakeTorque = -1f;
                }
                else
                {
                    FrontLeftWheel.motorTorque = -1f;
                    FrontRightWheel.motorTorque = -1f;
                 
                    FrontLeftWheel.brakeTorque = decellarationSpeed;
                    FrontRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else if (forCheck || Input.GetKey("up"))
                {
                 // The same wheel speed estimate, taken from the front-left wheel because the rear
                 // wheels are not driven in this layout.
                 currentSpeed = 6 * FrontLeftWheel.radius * FrontLeftWheel.rpm * 60 / 1000;
              currentSpeed = Mathf.Round(currentSpeed);
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {
                
                    if (currentSpeed < 0f)
                    {
                        FrontLeftWheel.brakeTorque = brakeTroque;  
                        FrontRightWheel.brakeTorque = brakeTroque; 
                    }
                    else
                    {
                        FrontLeftWheel.brakeTorque = 0;  
                        FrontRightWheel.brakeTorque = 0;
                        RearLeftWheel.brakeTorque = 0;  
                        RearRightWheel.brakeTorque = 0; 
                        FrontLeftWheel.motorTorque = maxTroque;  
                        FrontRightWheel.motorTorque = maxTroque;
                        rb.AddForce(transform.right * maxTroque);
                
                    }
                }
                else
                {
                    FrontLeftWheel.motorTorque = 0;  
                    FrontRightWheel.motorTorque = 0;
                  
                    FrontLeftWheel.brakeTorque = decellarationSpeed;
                    FrontRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else if (revCheck || Input.GetKey("down"))
                {
               currentSpeed = 6 * FrontLeftWheel.radius * FrontLeftWheel.rpm * 60 / 1000;
              currentSpeed = Mathf.Round(currentSpeed);
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                if (speed <= topSpeed)
                {  
                    if (currentSpeed > 0f)
                    {
                        FrontLeftWheel.brakeTorque = brakeTroque;  
                        FrontRightWheel.brakeTorque = brakeTroque; 
                    }
                    else
                    {
                    
                        FrontLeftWheel.brakeTorque = 0;  
                        FrontRightWheel.brakeTorque = 0;
                       
                        FrontLeftWheel.motorTorque = -revMaxTroque;
                        FrontRightWheel.motorTorque = -revMaxTroque; 
                        rb.AddForce(transform.right * (-revMaxTroque)); 
                    }
                }
                else
                {
                    FrontLeftWheel.motorTorque = 0;  
                    FrontRightWheel.motorTorque = 0;
                   
                    FrontLeftWheel.brakeTorque = decellarationSpeed;
                    FrontRightWheel.brakeTorque = decellarationSpeed;
                }
            }
            else
            {
                speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f; 
                FrontLeftWheel.motorTorque = 0;
                FrontRightWheel.motorTorque = 0;

                // Coasting in this layout frees the rear wheels and brakes only the front ones.
                RearLeftWheel.brakeTorque = 0;  
                RearRightWheel.brakeTorque = 0; 
                FrontLeftWheel.brakeTorque = decellarationSpeed;
                FrontRightWheel.brakeTorque = decellarationSpeed;
          

            }
        }

        // The steering mode is read again each frame, so a preference change takes effect at once.
        int inputController = PlayerPrefs.GetInt("Input_Controllers");
        if (inputController == 4)
        {
            // Mode 4: the angle is taken as is from currentsteer for either side. With neither
            // flag set, the wheels straighten and currentsteer is zeroed.
            if (leftCheck)
            {
                speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
                currentsteer1 = currentsteer;
                FrontLeftWheel.steerAngle = currentsteer1;
                FrontRightWheel.steerAngle = currentsteer1;
            }
            else if (rightCheck)
            {
                speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
                currentsteer1 = currentsteer;
                FrontLeftWheel.steerAngle = currentsteer1;
                FrontRightWheel.steerAngle = currentsteer1;
            }
            else
            {
                FrontLeftWheel.steerAngle = 0f;
                FrontRightWheel.steerAngle = 0f;
                currentsteer = 0;
            }
        }
        else if (inputController == 1)
        {
            // Mode 1: the steer angle shrinks as speed rises. speedFactor is m/s over topSpeed
            // times 2.8, and Lerp clamps it to 0..1. At 30 m/s with topSpeed 300, t = 0.28 and the
            // angle is 30 + (5 - 30) * 0.28 = 23 degrees. Left uses the negative angle.
            if (leftCheckB || Input.GetKey("left"))
            {
                speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
                speedFactor = speedFactor * 2.8f;
                currentsteer = Mathf.Lerp(lowspeedSteer, highspeedsteer, speedFactor);
                FrontLeftWheel.steerAngle = currentsteer * (-1);
                FrontRightWheel.steerAngle = currentsteer * (-1);
            }
            else if (rightCheckB || Input.GetKey("right"))
            {
                speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
                speedFactor = speedFactor * 2.8f;
                currentsteer = Mathf.Lerp(lowspeedSteer, highspeedsteer, speedFactor);
                FrontLeftWheel.steerAngle = currentsteer * (1);
                FrontRightWheel.steerAngle = currentsteer * (1);
            }
            else
            {
                // With no steer input, the wheels snap straight with no easing back.
                FrontLeftWheel.steerAngle = 0f;
                FrontRightWheel.steerAngle = 0f;
            }
        }
        else if (inputController == 3)
        {
            // The stick's local x times 40 gives the steer angle in degrees; a stick offset of 0.5
            // gives 20 degrees. The value of stickX comes from Update in the previous frame.
            currentsteer = stickX * 40f;
            FrontLeftWheel.steerAngle = currentsteer;
            FrontRightWheel.steerAngle = currentsteer;
        }

        else if (inputController == 2)
        {
            // Mode 2: tilt x times 50 gives the angle, so a tilt of 0.3 gives 15 degrees. The
            // wheels get currentsteer before it is updated, so they follow the tilt one frame
            // behind.
            float lerpSteer = Input.acceleration.x;
            FrontLeftWheel.steerAngle = currentsteer;
            FrontRightWheel.steerAngle = currentsteer;
            currentsteer = lerpSteer * 50;
        }  
		
		// Space is a handbrake on all four wheels: 20000 brake torque and no motor torque. It runs
		// after all drive and steer logic, so it wins for this frame.
		if(Input.GetKey("space"))
		{
			FrontLeftWheel.brakeTorque = 20000f;
            FrontRightWheel.brakeTorque = 20000f;
            FrontLeftWheel.motorTorque = 0f;
            FrontRightWheel.motorTorque = 0f;
            RearLeftWheel.brakeTorque = 20000f;
            RearRightWheel.brakeTorque = 20000f;
            RearLeftWheel.motorTorque = 0f;
            RearRightWheel.motorTorque = 0f;
            FrontLeftWheel.brakeTorque = 20000f;
            FrontRightWheel.brakeTorque = 20000f;
            RearLeftWheel.brakeTorque = 20000f;
            RearRightWheel.brakeTorque = 20000f;
            FrontLeftWheel.motorTorque = 0f;
            FrontRightWheel.motorTorque = 0f;
            RearLeftWheel.motorTorque = 0f;
            RearRightWheel.motorTorque = 0f;
        }

    }
    /// <summary>
    /// When set, the touch drive buttons no longer set forCheck or revCheck; the arrow keys are not
    /// checked against it.
    /// </summary>
    public bool fuelalert; 
    /// <summary>
    /// On a touch forward press, fuelalert only clears forCheck; otherwise forCheck is set and
    /// BGSound is told the car is accelerating.
    /// </summary>
    public void touchDownForword()
    {
        if (fuelalert)
            forCheck = false;
        else
        {
            forCheck = true;
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.IsACCELARATING = true;
        }
    }      

    /// <summary>
    /// Release always clears forCheck and the accelerating sound flag, whatever fuelalert holds.
    /// </summary>
    public void touchUpForword()
    {
        forCheck = false;
        GameObject soundObject = GameObject.Find("forSound");
        BGSound sound = soundObject.GetComponent<BGSound>();
        sound.IsACCELARATING = false;
    }

    public void touchDownBack()
    {
        // The reverse lights come on at the press even when fuelalert blocks driving.
        leftback.enabled = true;
        rightback.enabled = true;
        if (fuelalert)
            revCheck = false;
        else
        {
            revCheck = true;
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.IsACCELARATING = true;
        }
    }

    public void touchUpBack()
    {

        leftback.enabled = false;
        rightback.enabled = false;
        revCheck = false;
        GameObject soundObject = GameObject.Find("forSound");
        BGSound sound = soundObject.GetComponent<BGSound>();
        sound.IsACCELARATING = false;
    }

	/// <summary>
	/// The touch steering handlers only set the flags read by input mode 1; they do nothing in the
	/// other modes.
	/// </summary>
	public void touchDownLeft()
	{
		leftCheckB = true;
	}
	public void touchUpLeft()
	{
		leftCheckB = false;
	}
	public void touchDownRight()
	{
		rightCheckB = true;
	}
	public void touchUpRight()
	{
		rightCheckB = false;
	}
    CarCamera carCamera;


    /// <summary>
    /// Hitting an object tagged Cam lowers the camera height to 0.8 until OnCollisionExit sets it
    /// back to 2. Hitting AICar123 plays the crash sound only while collide is true, then mutes it
    /// until CollisionCar re-enables it 2 s later.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Cam")
        {
            carCamera.height = 0.8f;
        }


        else
            if (other.gameObject.tag == "AICar123")
            {
                if(collide)
                {
                    GameObject soundObject = GameObject.Find("forSound");
                    BGSound sound = soundObject.GetComponent<BGSound>();
                    sound.CarCollisionPlay();
                    collide = false;
                }
                // Started on every AICar123 hit, so a second hit inside the window starts another
                // timer; whichever finishes first sets collide back to true.
                StartCoroutine("CollisionCar");
            }
    }

    /// <summary>
    /// Visible wheel meshes that wheelPossision moves.
    /// </summary>
    public Transform RL;
    public Transform RR;
    public Transform FL;
    public Transform FR;
    /// <summary>
    /// Both rear wheels must touch ground for any check to run, and both must be on the same tag.
    /// Booster1 gives a 0.5 s push at 800 torque, Booster gives 500 torque with topSpeed 450 for 3
    /// s, and dustplane shows dust above 15 km/h. Each frame both wheels stay on a pad starts
    /// another coroutine.
    /// </summary>
    void GetHited()
    {
        if (RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
        {



            if (WheelHitRL.collider.gameObject.tag == "Booster1" && WheelHitRR.collider.gameObject.tag == "Booster1")
            {
                boosEnable = true;
                maxTroque = 800;
                topSpeed = 300;
                StartCoroutine("BoosterCar1");
            }
            else
    if (WheelHitRL.collider.gameObject.tag == "Booster" && WheelHitRR.collider.gameObject.tag == "Booster")
            {
                boosEnable = true;
                maxTroque = 500;
                topSpeed = 450;
                StartCoroutine("BoosterCar", 3);
            }
            else
if (WheelHitRL.collider.gameObject.tag == "dustplane" && WheelHitRR.collider.gameObject.tag == "dustplane" && speed > 15 )
            {
                dust.SetActive(true);
            }
            else
            if (WheelHitRL.collider.gameObject.tag != "dustplane" || WheelHitRR.collider.gameObject.tag != "dustplane" || speed < 15)
            {
                dust.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reopens the crash sound window 2 s after a hit.
    /// </summary>
    IEnumerator CollisionCar()
    {
        yield return new WaitForSeconds(2f);
        collide = true;
        

    }


    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Cam")
        {
            carCamera.height = 2f;
        }
    }
    /// <summary>
    /// Counts a down once per second, so a start value of 3 ends the boost after 3 s. Top speed is
    /// then taken from BGSound.MAXSPEED, not from maxs. StopCoroutine by name ends every BoosterCar
    /// routine on this behaviour.
    /// </summary>
    IEnumerator BoosterCar(int a)
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            a = a - 1;
            if (a == 0)
            {
                boosEnable = false;
                maxTroque = maxt;
                GameObject soundObject = GameObject.Find("forSound");
                BGSound sound = soundObject.GetComponent<BGSound>();
                topSpeed = sound.MAXSPEED;
                StopCoroutine("BoosterCar");
                
            }
        }


    }
    /// <summary>
    /// Ends a Booster1 push after 0.5 s, restores torque and top speed from maxt and maxs, and sets
    /// brake 100 on every wheel until moveCar sets those wheels again.
    /// </summary>
    IEnumerator BoosterCar1()
    {
        yield return new WaitForSeconds(0.5f);
        boosEnable = false;
        maxTroque = maxt;
        topSpeed = maxs;
        RearLeftWheel.brakeTorque = 100f;
        RearRightWheel.brakeTorque = 100f;
        FrontLeftWheel.brakeTorque = 100f;
        FrontRightWheel.brakeTorque = 100f;
        StopCoroutine("BoosterCar1");

    }
    /// <summary>
    /// Set by GetHited on a boost pad and cleared by the boost coroutines; while it is true,
    /// moveCar ignores drive input.
    /// </summary>
    public bool boosEnable;


    /// <summary>
    /// Moves the car to the nearest reset point by a linear scan of path, copies that point's
    /// rotation and zeroes linear velocity. The starting distance of 1e9 only needs to exceed any
    /// real distance. With an empty path nothing is picked, and closestTransform keeps its earlier
    /// value.
    /// </summary>
    public void ResetCar()
    {
        float distance = 1000000000;

        Vector3 position = transform.position;

        foreach (Transform pathTransform in path)
        {
            float currentDistance = Vector3.Distance(position, pathTransform.position);

            if (currentDistance < distance)
            {
                distance = currentDistance;
                closestTransform = pathTransform;

            }
        }
        transform.position = closestTransform.position;
        transform.rotation = closestTransform.rotation;

        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;


    }

    /// <summary>
    /// Driving through a trigger tagged wall takes that checkpoint out: its collider and mesh are
    /// turned off so it fires once. Then CollisionCheck.next advances, and the next checkpoint is
    /// shown while it is still within map.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("wall"))
        {
            MeshRenderer mesh = other.gameObject.GetComponent<MeshRenderer>();
            CapsuleCollider col = other.gameObject.GetComponent<CapsuleCollider>();
            col.enabled = false;
            mesh.enabled = false;

            GameObject cam = GameObject.Find("MainCamera");
            CollisionCheck checkpoints = cam.GetComponent<CollisionCheck>();

            checkpoints.next++;
            if (checkpoints.next < checkpoints.map.Length)
            {
                checkpoints.show(checkpoints.next);
            }
        }





    }

    /// <summary>
    /// Leaving an anim trigger slows the game to 0.4 speed; animstop restores normal speed.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("anim"))
        {

            Time.timeScale = 0.4f;
            StartCoroutine("animstop");
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so at timeScale 0.4 this 1 s wait lasts 2.5 s of real
    /// time.
    /// </summary>
    IEnumerator animstop()
    {
        yield return new WaitForSeconds(1f);

        Time.timeScale = 1f;

    }


}
