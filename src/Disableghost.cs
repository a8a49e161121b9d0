using UnityEngine;

public class Disableghost : MonoBehaviour {

	// Ghosts start hidden, so the one that woke last is the one shown.
	public static Disableghost instance;

	void Awake () {
		instance = this;
	}

	public void DisableghostFunction () {
		gameObject.SetActive (false);
	}
}
