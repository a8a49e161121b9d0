/*
 * Shows level-selection lock images from saved progress and starts gameplay for a chosen level,
 * storing the level count and the choice in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour {
	[System.Serializable]
	public class Levels
	{
		[Header("Details")]
		public string name;
		public GameObject lockedImage;
		public string Info;
	}

	public Levels[] levels;

	
	void Start () {
		
		PlayerPrefs.SetInt("TotalLevels", levels.Length);

		Debug.LogError("Total Levels = " + PlayerPrefs.GetInt("TotalLevels"));

		// Index 0 is skipped, so the first level's lock image keeps its scene state; all others
		// start locked.
		for (int i = 1; i < levels.Length; i++)
		{
			levels[i].lockedImage.SetActive(true);			
		}


		for (int i = 1; i < levels.Length; i++)
		{
			// A Level i value of 1, written when level i-1 completes, unlocks entry i.
			if(PlayerPrefs.GetInt("Level" + i) == 1)
			{
				levels[i].lockedImage.SetActive(false);
			}
		}


	}
	


	public void SelectedLevel(int index)
	{
		// Gameplay scripts read SelectedLevel to pick the scare point and ghost.
		PlayerPrefs.SetInt("SelectedLevel", index);
		MASHApplication.LoadLevel("Gameplay");
	}

}
