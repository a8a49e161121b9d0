using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ToggleButtonState : MonoBehaviour {

	public ButtonHandler Button;
	public UnityEngine.UI.Toggle T;

	// Use this for initialization
	void Start () 
	{
		Button = GetComponent <ButtonHandler> ();
		T = GetComponent <UnityEngine.UI.Toggle> ();

		// Syncs the button with the toggle's starting state. Off means held down, on means
		// released.
		ReversePressed ();
	
	}

	public void ReversePressed ()
	{
		if(!T.isOn)
		{
			Button.SetDownState (); 
		}
		else
		{
			Button.SetUpState (); 
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
