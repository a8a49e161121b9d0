/*
 * Counts down from 30 seconds by each frame's deltaTime, never below zero, and writes the
 * truncated whole seconds to a Text; Awake fills it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

	public static TimeManager instance;

	public float StartTime = 30f;
	public Text TimerText;
	float TimeLeft;

	void Awake () {
		instance = this;
		ResetTimer ();
	}

	// Counts down while the Timer is shown.
	void Update () {
		TimeLeft = Mathf.Max (TimeLeft - Time.deltaTime, 0f);
		TimerText.text = ((int)TimeLeft).ToString ();
	}

	public void ResetTimer () {
		TimeLeft = StartTime;
	}
}
