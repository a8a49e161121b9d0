using UnityEngine;

public class OffroadCameraController : MonoBehaviour
{
	public Transform Target;
	public Transform Point1;
	public Transform Point2;
	public Transform Point3;
	Quaternion InitialRotation;

	// Keeps the camera's rotation of this moment.
	public void ResetInitialRotation ()
	{
		InitialRotation = transform.rotation;
	}

	void LateUpdate ()
	{
		// Follows the vehicle and holds the kept rotation.
		transform.position = Target.position;
		transform.rotation = InitialRotation;
	}
}
