using UnityEngine;

/// <summary>
/// Serializable, so the bounds can be edited in the inspector.
/// </summary>
[System.Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, zMin, zMax;
}

public class PlayerController : MonoBehaviour
{
	public float speed; // move speed
	public float tilt;  // banking
	public float fireRate;  // fire rate
	private float boostInterval;
	public Done_Boundary boundary;  // area the ship is clamped to
	public GameObject shot;  // prefab of the shot 
	public GameObject bomb;
	private GameObject movementZone;  
	public Transform[] shotSpawns;  // spawn points of the shots
	public Transform[] sideSpawns;
	public Transform bombSpawn; // same but for the bomb
    
    private SimpleTouchPad touchPad;  
	private Rigidbody rb;  
	private float nextFire; // time when the next shot is allowed
    private Quaternion calibrationQuaternion;
	private bool finish;
	private bool bombReady;
	private bool speedBoost;

	void Awake ()
	{
		movementZone = GameObject.FindWithTag("MovementZone");

		if(movementZone != null)
		{ 
			touchPad = movementZone.GetComponent<SimpleTouchPad>();
		}
	}
	
	void Start ()
	{
		CalibrateAccelerometer();  
		rb = GetComponent<Rigidbody> ();
		finish = false;
	}

	public void Finish()
	{
		finish = true;

	}
	
	void Update ()
	{ 
		if( Time.time > nextFire )  
		{
			// nextFire advances before the finish check, so the timer keeps running after Finish.
			// On those frames Update returns before SpeedBoostOff.
			nextFire = Time.time + fireRate;
			if (!finish) 
			{
				foreach(Transform shotSpawn in shotSpawns)
				{  // for every shotspawn instanciate shooting
					Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
				}
			}
			else
			{
				return;
			}
		}

		SpeedBoostOff();    // for faster shooting
	}
	
    private void CalibrateAccelerometer()  // calibrated the accelerometer based on device rotation
    {
        Vector3 accelerationSnapshot = Input.acceleration;
        // The tilt at startup is treated as the rest pose. Its inverse maps that pose back onto
        // -Z. It is taken only once, in Start.
        Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
        calibrationQuaternion = Quaternion.Inverse(rotateQuaternion);
    }
	
    private Vector3 FixAcceleration(Vector3 acceleration)
    { 
        Vector3 fixedAcceleration = calibrationQuaternion * acceleration;
        return fixedAcceleration;
    }
	
	void FixedUpdate()  // handling movement and clamping on screen
	{
		Vector2 direction = touchPad.GetDirection();   
	 	
		Vector3 movement = new Vector3 ((direction.x), 0.0f, direction.y);
		rb.velocity = movement * speed;
		 	 
		// Position is clamped after the velocity is set, and Y is forced to 0 to keep the ship on
		// the plane.
		rb.position = new Vector3 (Mathf.Clamp (rb.position.x, boundary.xMin, boundary.xMax), 
		                           0.0f, 
		                           Mathf.Clamp (rb.position.z, boundary.zMin, boundary.zMax));
		 
		// Roll is proportional to sideways speed. For example, velocity.x 5 with tilt 4 gives -20
		// degrees.
		rb.rotation = Quaternion.Euler (0.0f, 0.0f, rb.velocity.x * -tilt);    
	}

    public void SpeedBoostOn()
	{
        speedBoost = true;
        boostInterval = Time.time + 15;   // for 15 seconds speed boost is on

    }

    /// <summary>
    /// During a boost, fireRate is forced to 0.2 every frame. When the boost ends, it becomes 0.37,
    /// not the inspector value. Calling SpeedBoostOn again restarts the 15 seconds from that call.
    /// </summary>
    void SpeedBoostOff() // for faster shooting
	{
		if(speedBoost)
		{
			fireRate = 0.2f;
					
			if(Time.time > boostInterval)
			{
				speedBoost = false;
				fireRate = 0.37f;
			}
		}
	}

	public void LaunchBomb()
	{
		Instantiate (bomb, bombSpawn.position,  bombSpawn.rotation);
	}
}
