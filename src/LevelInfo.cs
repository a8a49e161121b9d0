using UnityEngine;

/// <summary>
/// One level of the Gameplay scene, read by GameplayController.
/// </summary>
[System.Serializable]
public class LevelInfo
{
	public GameObject[] GameobjectsToDisable;
	public GameObject[] GameobjectsToEnable;
	public GameObject[] GameobjectsToInstantiate;
	public Transform Startposition;
	public Transform Finishposition;
}
