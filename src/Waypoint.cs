using UnityEngine;
using System.Collections;

/// <summary>
/// For an object named X, the points are the children under Waypoints/X, found by name as X1, X2
/// and so on.
/// </summary>
public class Waypoint : MonoBehaviour {

	public Transform[] waypoints;
	private Transform waypoint;
	private int WPindexPointer = 0;
	
	//accell-slow functionality
	private float currentSpeed;
	private float functionState;
	private bool accelState;
	private bool slowState;
	
	//Public Variables
	public float callFunction;
	public float timer;
	public float accel = 0.8f;
	public float inertia = 0.9f;
	public float speedLimit = 10f;
	public float minSpeed = 1f;
	public float stopTime = 1f;
	public float rotationDamping = 6.0f;
	public bool smoothRotation = true;
	public string animPlayOnStop;
	public string animationWalk;
	private bool initiateWaypoints; 
	public int waypointNumber;
	// Use this for initialization
	void Start ()
	{
		functionState = 1;
		// Throws if there is no "Waypoints" object or it has no child with this object's name.
		waypointNumber = GameObject.Find("Waypoints").transform.FindChild(this.name).childCount;
		waypoints = new Transform[waypointNumber];
		StartCoroutine(InitializeWaypoints());
		
	}
	//Instantiate Waypoints
	IEnumerator InitializeWaypoints()
	{		
	
		for (int i = 0; i < waypointNumber; i ++)
		{
			waypoints[i] = GameObject.Find(this.name + (i + 1)).transform;
		}
		// Movement stays off for two seconds after the points are found.
		yield return new WaitForSeconds(2.0f);
		initiateWaypoints = true;
	}
	void FixedUpdate () {
		if (initiateWaypoints)
		{
			// State 1 brakes and then waits, and state 0 accelerates. Starting at 1 makes the
			// animal pause first.
			if (functionState == 0)
			{
				Accell();
			}
			if (functionState == 1)
			{
				
				Slow();
			}
			waypoint = waypoints[WPindexPointer];
			callFunction = 0;		
		}
	}
	//Accelertes;
	void Accell()
	{
		//change animation
		if (GetComponent<Animation>())
		{
			animation.CrossFade(GetComponent<AnimalAnimations>().animationPlayOnWalk);
		}
		rigidbody.isKinematic = false;
		//functionality bools
		if (!accelState)
		{
			accelState = true;
			slowState = false;
		}
		//forcing the animal to look at the waypoint it is walking towards
		if (waypoint && smoothRotation)
		{
			var yawRotation = Quaternion.LookRotation(waypoint.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, yawRotation, Time.deltaTime * rotationDamping);
		}
		//acceleration logic
		currentSpeed = currentSpeed + (accel * accel);		
		transform.Translate(0,0,Time.deltaTime * currentSpeed);
		if (currentSpeed >= speedLimit)
		{
			currentSpeed = speedLimit;	
		}
		
	}
	void Slow()
	{
		//change animation
		if (GetComponent<Animation>())
		{
			animation.CrossFade(GetComponent<AnimalAnimations>().animationPlayOnStop);
		}
		rigidbody.isKinematic = true;
		//functionality bools
		if (!slowState)
		{
			accelState = false;
			slowState = true;
		}
		//Stops the animal from moving at the same rate.
		//decelerates;
		currentSpeed = currentSpeed * inertia;
		transform.Translate(0,0,Time.deltaTime * currentSpeed);
		//Stops the animal from moving entierly.
		//a timer to wait before moving again
		if (currentSpeed <= minSpeed)
		{
			currentSpeed = 0;
			timer += Time.deltaTime;
			if (timer > stopTime)
			{
				functionState = 0;
				timer = 0;
			}
		}
	}
	
	IEnumerator OnTriggerEnter(Collider other)
	{
		//if the chosen animal collides with a waypoint
		//the waypoint stops the animal.
		//sets a time to wait then the animal is allowed to move by setting functionState to 0.
		if (other.gameObject.tag == "waypoint")
		{
			
			// Each waypoint stops the animal and moves it on to the next point, wrapping to the
			// first after the last. The collider is off for stopTime plus 4 seconds so the same
			// point cannot fire again straight away.
			functionState = 1;
			WPindexPointer ++;
			if (WPindexPointer >= waypoints.Length)
			{
				WPindexPointer = 0;
			}
			other.GetComponent<BoxCollider>().enabled = false;
			yield return new WaitForSeconds(this.stopTime + 4);
			other.GetComponent<BoxCollider>().enabled = true;

		}
	}
}
