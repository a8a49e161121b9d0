/*
 * Keeps this music object alive across scene loads until DestroyMusic removes it.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public static Music instance;
	// Use this for initialization
	void Start () {
		instance = this;

		DontDestroyOnLoad(this.gameObject);
	}

	public void DestroyMusic  () {
		Destroy(this.gameObject);
	}
}
