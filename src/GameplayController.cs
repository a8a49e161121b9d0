/*
 * Builds a gameplay scene from choices saved in PlayerPrefs by the selection screens. Awake reads
 * the vehicle and level indices and instantiates the chosen vehicle, so Start, which runs after
 * it, can hand that vehicle's camera anchor points to the camera controller. Start then switches
 * off every level's listed objects, re-enables and spawns those of the selected level, places the
 * vehicle at its start transform and spawns the finish prefab at its finish transform.
 */
using UnityEngine;

public class GameplayController : MonoBehaviour 
{
	public GameObject SelectedVehicle;
	public GameObject[] AllGameplayVehicles;
	/// <summary>
	/// A missing "SelectedVehicle" key reads as 0, which picks the first prefab in
	/// AllGameplayVehicles.
	/// </summary>
	int SelectedVehicleIndex;
	public OffroadCameraController VehicleCamera;
	public float FixedTimeStam ;
	public LevelInfo[] Levels;
	public float VehicleCameraInitialHeight ;
	int SelectedLevel;

	public GameObject FinishPrefab;
	public LevelInfo GetSelectedLevelInfo ()
	{
		return Levels[SelectedLevel];
	}
	void Awake ()
	{
		SelectedVehicleIndex = PlayerPrefs.GetInt ("SelectedVehicle");

		SelectedLevel = PlayerPrefs.GetInt ("SelectedLevel");
			
		SelectedVehicle = Instantiate (AllGameplayVehicles [SelectedVehicleIndex]);
		Debug.LogError (SelectedVehicle.name);
	}
	public GameObject NextButton;
	// Use this for initialization
	void Start ()
	{
		Time.fixedDeltaTime = FixedTimeStam;
	
		// Hides Next only on the last level, e.g. a TotalLevels of 5 hides it when SelectedLevel
		// is 4.
		if(SelectedLevel == PlayerPrefs.GetInt ("TotalLevels")  - 1)
		{
			NextButton.SetActive (false);
		}
		else
		{
			NextButton.SetActive (true);
		}
		Debug.LogError ("SelectedLevel = " + SelectedLevel);
		Debug.LogError(PlayerPrefs.GetInt ("TotalLevels")-1);
		Debug.LogError (SelectedVehicle.name);
		VehicleCamera.Target = SelectedVehicle.GetComponent<OffroadCameraVehicleSettings> ().Target;
		VehicleCamera.Point1 = SelectedVehicle.GetComponent<OffroadCameraVehicleSettings> ().Point1;
		VehicleCamera.Point2 = SelectedVehicle.GetComponent<OffroadCameraVehicleSettings> ().Point2;
		VehicleCamera.Point3 = SelectedVehicle.GetComponent<OffroadCameraVehicleSettings> ().Point3;
		//iterate in All Levels
		for(int i=0;i<Levels.Length;i++)
		{
			// Both lists of every level are switched off first, so only the selected level's
			// enable list ends up active.
			for(int a=0;a<Levels[i].GameobjectsToDisable.Length;a++)
			{
				Levels[i].GameobjectsToDisable[a].SetActive (false);  
			}
			for(int a=0;a<Levels[i].GameobjectsToEnable.Length;a++)
			{
				Levels[i].GameobjectsToEnable[a].SetActive (false);  
			}
		}
		LevelInfo lvl = Levels[SelectedLevel];// in that one
		//Disable these
		for(int a=0;a<lvl.GameobjectsToDisable.Length;a++)
		{
			lvl.GameobjectsToDisable[a].SetActive (false);  
		}
		//Enable these
		for(int a=0;a<lvl.GameobjectsToEnable.Length;a++)
		{
			lvl.GameobjectsToEnable[a].SetActive (true);  
		}
		//Instantiate these
		for(int a=0;a<lvl.GameobjectsToInstantiate.Length;a++)
		{
			Instantiate (lvl.GameobjectsToInstantiate[a]); 
		}

		SelectedVehicle.transform.position =  lvl.Startposition.transform.position;
		SelectedVehicle.transform.rotation =  lvl.Startposition.transform.rotation;
		VehicleCamera.transform.rotation = SelectedVehicle.transform.rotation;
		// Keeps the vehicle-aligned yaw but sets the pitch to VehicleCameraInitialHeight before
		// the controller records its starting rotation.
		VehicleCamera.transform.localEulerAngles = new Vector3(VehicleCameraInitialHeight,VehicleCamera.transform.localEulerAngles.y, VehicleCamera.transform.localEulerAngles.z);
		VehicleCamera.ResetInitialRotation ();
		GameObject fin = Instantiate (FinishPrefab);
		fin.transform.position = lvl.Finishposition.position;
		fin.transform.rotation = lvl.Finishposition.rotation;
	}
}
