using UnityEngine;
using System.Collections;

public class SmoothFollow1 : MonoBehaviour {

	public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    
    public Transform target;
   
	IEnumerator Start()
	{	
		// Waits ten seconds. In the Tutorial scene no target is set here, so it must be set in the
		// inspector.
		yield return new WaitForSeconds(10.0f);
		if (Application.loadedLevelName != "Tutorial")
		{
			target = Controls.use.g_selectedObject.transform;
		}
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
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		// Always look at the target
		
		transform.LookAt (target);
	}
	
	void OnPinch(PinchGesture gesture)
	{
		// Pinching during tutorial step 4 adds frame time to the shared timer. Five seconds of
		// pinching move the tutorial to the next step.
		if (TutorialController.use.i_Counter == 4)
		{
			TutorialController.use.fl_timer += Time.deltaTime;
			if (TutorialController.use.fl_timer > 5f)
			{
				TutorialController.use.fl_timer = 0f;
				TutorialController.use.i_Counter++;
				
			}
			
		}
		// A positive Delta shortens the distance and zooms in. The distance is clamped at zero so
		// the camera never moves past the target.
		GetComponent<SmoothFollow1>().distance += -gesture.Delta * Time.deltaTime;
		if (GetComponent<SmoothFollow1>().distance < 0)
			GetComponent<SmoothFollow1>().distance = 0;
	}	
	void OnCollisionEnter(Collision other)
	{
		// The camera is kinematic while touching something, so physics does not push it.
		gameObject.rigidbody.isKinematic = true;
	}
	void OnCollisionExit(Collision other)
	{
		gameObject.rigidbody.isKinematic = false;
	}
}
