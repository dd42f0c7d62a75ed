using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the camera behind and above the target, and raises it while it touches a trigger.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
	private float smoothTime = 1.0f;
	private Vector3 velocity = Vector3.zero;
	public Transform target;
	public bool colliding;
	public float tempHeight;
	public float timeToResetHeight;
	
	private float fl_resetTimer;
	/// <summary>
	/// The camera has no target for the first two seconds, so LateUpdate returns early until then.
	/// </summary>
	IEnumerator Start()
	{	
		yield return new WaitForSeconds(2.0f);
		target = Controls.use.g_selectedObject.transform;
		// tempHeight keeps the resting height that ResetCam lowers the camera back to.
		tempHeight = height;
	}	
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target){
		return;
		}
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
						
		//  Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The offset uses the camera's own yaw, not the target's, so the camera does not swing
		// round when the target turns.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		// While colliding, height rises by 6 units per second. After 2 seconds of contact,
		// colliding clears itself even without a trigger exit.
		if (colliding)
		{
		 	height += Time.deltaTime * 6;
			fl_resetTimer += Time.deltaTime;
			if (fl_resetTimer > 2)
			{
				colliding = false;
				fl_resetTimer = 0;
			}
			timeToResetHeight = 0;
			StopCoroutine("ResetCam");
		}
		else
		{
			
			timeToResetHeight += Time.deltaTime;
			// After two seconds free of contact, ResetCam lowers height at 6 units per second
			// until it drops below tempHeight. One still lowering is stopped first.
			if (timeToResetHeight > 2)
			{			
				StopCoroutine("ResetCam");
				StartCoroutine("ResetCam");
				timeToResetHeight = 0;
			}				
		}
		// Always look at the target
		transform.LookAt (target);
	}		
	
	IEnumerator ResetCam()
	{
		while (height >= tempHeight)
		{
			height -= Time.deltaTime * 6;
			yield return 0;
		}
	}
	void OnPinch(PinchGesture gesture)
	{
			
	}
	void OnTriggerEnter()
	{
		colliding = true;
	}
	void OnTriggerExit()
	{
		colliding = false;
	}
}
