/*
 * Makes a visual wheel follow its WheelCollider each frame by spinning it from the rpm, copying
 * the steer angle and placing it where the suspension holds the wheel.
 */
using UnityEngine;

public class AIWheelScript : MonoBehaviour {
    public WheelCollider myWheelCollider;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Dividing rpm by 60 and multiplying by 360 and the frame time gives degrees this frame,
        // e.g. 120 rpm at 0.02 s turns 14.4 degrees.
        transform.Rotate(myWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        Vector3 localAngle = transform.localEulerAngles;
        localAngle.y = myWheelCollider.steerAngle - transform.localEulerAngles.z;
        transform.localEulerAngles = localAngle;
        RaycastHit hit; Vector3 wheelPosition;
        // A hit within radius plus suspension travel puts the center one radius above the ground;
        // a miss leaves the wheel at full extension.
        if (Physics.Raycast(myWheelCollider.transform.position, -myWheelCollider.transform.up, out hit,
            myWheelCollider.radius + myWheelCollider.suspensionDistance))
        {
            wheelPosition = hit.point + myWheelCollider.transform.up * myWheelCollider.radius;
        }
        else
        {
            wheelPosition = myWheelCollider.transform.position - myWheelCollider.transform.up * myWheelCollider.suspensionDistance;
        }
        transform.position = wheelPosition;
	}
}
