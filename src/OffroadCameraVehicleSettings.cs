using UnityEngine;

/// <summary>
/// Per-vehicle camera anchors. GameplayController copies Target and Point1 to Point3 onto the
/// camera.
/// </summary>
public class OffroadCameraVehicleSettings : MonoBehaviour 
{
	public Transform Point1;
	public Transform Point2;
	public Transform Point3;
	public Transform Cantre;
	public Transform Target;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
