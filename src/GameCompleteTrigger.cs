/*
 * Completes the level four seconds after a Player-tagged collider enters, then unlocks the next
 * level in PlayerPrefs.
 */
using UnityEngine;

public class GameCompleteTrigger : MonoBehaviour {

	public bool Triggered = false;


	void Start () {
		
	}
	

	void OnTriggerEnter(Collider other) {
		// Once Triggered is set, later entries return here, so the completion is not scheduled
		// again.
		if(Triggered) return;

		Debug.Log("Triggered By"+other.gameObject.tag);
		if(other.CompareTag("Player")) {
			Triggered = true;
			Invoke("DelayedGameComplete", 4f);
			 
		}
	}

	public void DelayedGameComplete() {
        
		GameplayScreensHandler.LevelDidCompleted();
	
		
		// Example: SelectedLevel 2 stores Level3 = 1, which level selection reads as unlocked.
		PlayerPrefs.SetInt("Level" + (PlayerPrefs.GetInt("SelectedLevel") + 1), 1);
		
		Debug.LogError("Level" + (PlayerPrefs.GetInt("SelectedLevel") + 1) + " Unlocked");

	}
	// Update is called once per frame
	void Update () {
		
	}
}
