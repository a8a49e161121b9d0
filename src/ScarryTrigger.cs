/*
 * Starts the scare when a PlayerCollider enters: the controller shows the ghost, alarm, timer and
 * lights button, then this point disables itself so it fires once.
 */
using UnityEngine;

public class ScarryTrigger : MonoBehaviour {

    public static ScarryTrigger instance;


	// Use this for initialization
	void Start () {

        instance = this;
        		
	}
	

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag == "PlayerCollider")
		{
			
			ScarryController.instance.ShowGhost();
			ScarryController.instance.CarAlarm();
			ScarryController.instance.Timer.SetActive(true);

			ScarryController.instance.LightsButton.SetActive(true);
			this.gameObject.SetActive(false);
			// Only a FinishPoint-tagged point makes the lights press complete the level.
			if(this.gameObject.tag == "FinishPoint")
			{
				ScarryController.instance.isFinishPoint = true;
			}
			
		}
	}	

}
