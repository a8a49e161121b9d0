/*
 * Keeps the last woken handler in a static field so the two static calls can show its complete or
 * failed screen; called before any Awake, they throw.
 */
using UnityEngine;

/// <summary>
/// The Gameplay scene's level-complete and level-failed screens.
/// </summary>
public class GameplayScreensHandler : MonoBehaviour {

	public static GameplayScreensHandler instance;

	public GameObject LevelCompleteScreen;
	public GameObject LevelFailedScreen;

	void Awake () {
		instance = this;
	}

	public static void LevelDidCompleted () {
		instance.LevelCompleteScreen.SetActive (true);
	}

	public static void LevelDidFailed () {
		instance.LevelFailedScreen.SetActive (true);
	}
}
