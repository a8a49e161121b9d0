/*
 * Runs the per-level scare sequence as a scene singleton. Start shows only the scare point for
 * SelectedLevel; ScarryTrigger then calls in the ghost, alarm, timer and lights button.
 * LightsButtonPressed turns off the car lights, drops the skeleton and shows the lights-on button
 * after 15 seconds, and TurnOnLights restores the lights and hides the ghost. When the reached
 * point was the finish point, the level completes and the next one unlocks 20 seconds after the
 * press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScarryController : MonoBehaviour {

	/// <summary>
	/// Set in Start; ScarryTrigger and AttachToSkeleton reach this controller through it.
	/// </summary>
	public static ScarryController instance;
	
	public GameObject[] ScarryPoints;

	public GameObject[] Ghosts;

	public Animator SkeletonAnim;

	public GameObject Ghost;
	public GameObject LightsButton;

	public GameObject LightsOnButton;
	public GameObject EngineButton;

	public GameObject Timer;

	public GameObject LevelCompleteScreen;

	/// <summary>
	/// Found by the CarLights tag in Start instead of being assigned in the inspector.
	/// </summary>
	private GameObject CarLights;

	public AudioSource death;

	public AudioSource carAlarm;

	/// <summary>
	/// Set by ScarryTrigger when the entered point is tagged FinishPoint, then checked in
	/// LightsButtonPressed.
	/// </summary>
	[System.NonSerialized]
	public bool isFinishPoint;
	// Use this for initialization
	void Start () {
		
		instance = this;

		isFinishPoint = false;

		CarLights = GameObject.FindGameObjectWithTag("CarLights");
		for (int i = 0; i < ScarryPoints.Length; i++)
		{
			ScarryPoints[i].SetActive(false);
		}

		// SelectedLevel indexes ScarryPoints directly, so level 0 uses point 0.
		ScarryPoints[PlayerPrefs.GetInt("SelectedLevel")].SetActive(true);
	}

	public void DeathSound() {
		death.Play();
	}

	public void ShowGhost  () {
		
		Ghosts[PlayerPrefs.GetInt("SelectedLevel")].SetActive(true);

		// After 10 seconds, disableghost hands the ghost to Disableghost.
		Invoke("disableghost", 10f);
	}
	private void disableghost() {
		Disableghost.instance.DisableghostFunction();
	}
	public void CarAlarm() {

		carAlarm.Play();

	}

	
	public void LightsButtonPressed ( ) {

		LightsButton.SetActive(false);

		Timer.SetActive(false);

		
		CarLights.SetActive(false);

		SkeletonAnim.SetBool("Fall", true);
		
		TimeManager.instance.ResetTimer();
		StartCoroutine(ShowLightsOnButton());

		// The 20-second completion wait outlasts the 15-second lights-on delay.
		if(isFinishPoint)
		{
			// level completed
			StartCoroutine(Completed());
		}
		
	}
	public void TurnOnLights() {
		CarLights.SetActive(true);
		LightsOnButton.SetActive(false);
		Ghosts[PlayerPrefs.GetInt("SelectedLevel")].SetActive(false);
	}

	IEnumerator Completed()
    {
		yield return new WaitForSeconds(20f);


		GameplayScreensHandler.LevelDidCompleted();
	
		// Example: SelectedLevel 0 stores Level1 = 1, unlocking entry 1 in level selection.
		PlayerPrefs.SetInt("Level" + (PlayerPrefs.GetInt("SelectedLevel") + 1), 1);
		
    }

	IEnumerator ShowLightsOnButton()
    {
		yield return new WaitForSeconds(15f);


		LightsOnButton.SetActive(true);
		
    }



	// Update is called once per frame
	void Update () {
		
	
	}
}
