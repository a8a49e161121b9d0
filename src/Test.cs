using UnityEngine;

public class Test : MonoBehaviour 
{
	public float FixedTimeStam ;
	// Use this for initialization
	void Start () 
	{
		// Physics step length in seconds, taken from the inspector at scene start.
		Time.fixedDeltaTime = FixedTimeStam;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
