/*
 * Turns this object every frame to face the object tagged Player, which is looked up once in
 * Awake.
 */
using UnityEngine;

public class SpritelookAt : MonoBehaviour {
     
     private Transform target;

	// Use this for initialization
	void Awake () {

         target = GameObject.FindWithTag("Player").GetComponent<Transform>();
         Debug.LogError("Player Found");
       
	}
	
	void Update () {
		// Skips rotating once the target is gone.
		if( target != null  ) {
         transform.LookAt(target);
		}
	}
}
