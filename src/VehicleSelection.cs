/*
 * Runs the vehicle showroom. One instance of the current vehicle prefab is spawned at
 * SpawnTransform, and the previous and next buttons destroy it and spawn the neighbour, wrapping
 * at either end. Coins and per-vehicle unlock flags live in PlayerPrefs under "TotalCoins" and
 * "Vehicle" plus the index, and the locked or unlocked panel follows that flag. Leaving the screen
 * saves the index under "SelectedVehicle" for the gameplay scene to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour 
{
	public GameObject SelectedVehicle;
	public GameObject[] AllGameplayVehicles; 
	/// <summary>
	/// Being static, the chosen index survives reloading this scene within a session, and Start
	/// respawns whatever it holds.
	/// </summary>
	static public int SelectedVehicleIndex = 0;
	public Transform SpawnTransform;
	public float FixedTimeStam = .04f;
	public int DefaultTotalCoins = 10000;
	public Text TotalCoins;
	public Text CurrentVehicleCoins;

	public GameObject UnlockedGO;
	public GameObject LockedGO;

	void Start () 
	{
		Time.fixedDeltaTime = FixedTimeStam;

		// The flag is 0 only on a first run, which is when the balance gets seeded with
		// DefaultTotalCoins.
		int totalCoinsFirstTime = PlayerPrefs.GetInt ("TotalCoinsFirstTime");
		if(totalCoinsFirstTime == 0)
		{
			PlayerPrefs.SetInt ("TotalCoinsFirstTime", 1); 
		}

		if(totalCoinsFirstTime == 0)
		{
			PlayerPrefs.SetInt ("TotalCoins", DefaultTotalCoins); 
		}

		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		TotalCoins.text = totalCoins.ToString (); 
		SpawnSelectedIndexVehicle (); 
		Debug.LogError ("Start main = " + PlayerPrefs.GetInt ("SelectedVehicle")); 
	}
	public void StartGameplay ()
	{
		PlayerPrefs.SetInt ("SelectedVehicle",SelectedVehicleIndex); 

		Application.LoadLevel ("Gameplay"); 
	}
	public void LevelSelection ()
	{
		PlayerPrefs.SetInt ("SelectedVehicle",SelectedVehicleIndex); 

		MASHApplication.LoadLevel ("LevelSelection");
	}
	public void NotEnoughCoins ()
	{

	}
	public void UnlockSelectedVehicle ()
	{
		int price = SelectedVehicle.GetComponent <OffroadCarController> ().Price;
		// Relies on TryUnlockSelectedVehicle having checked the balance; e.g. 10000 coins and a
		// price of 2500 save 7500.
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins") -price ;
		PlayerPrefs.SetInt ("TotalCoins",totalCoins);
		PlayerPrefs.SetInt ("Vehicle"+SelectedVehicleIndex,1);
		TotalCoins.text = totalCoins.ToString ();
		Unlocked (true);
	}
	public void TryUnlockSelectedVehicle ()
	{
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		int gameplayVehiclePrice = SelectedVehicle.GetComponent <OffroadCarController> ().Price;
		if(gameplayVehiclePrice <= totalCoins)
		{
			UnlockSelectedVehicle ();
		}
		else
		{
			NotEnoughCoins (); 
			Debug.Log ("Not Enough Coins"); 
		}
	}

	public void SelectNextVehicle ()
	{
		Debug.Log ("Next 1"); 
		Destroy (SelectedVehicle);
		SelectedVehicleIndex++;
		// Wraps past the last index back to 0; SelectPreviousVehicle mirrors this, going from -1
		// to the last index.
		if(SelectedVehicleIndex == AllGameplayVehicles.Length)
		{
			SelectedVehicleIndex = 0; 
		}
		SpawnSelectedIndexVehicle (); 
		Debug.LogError ("Next Pay = " + SelectedVehicleIndex); 
	}
	public void SelectPreviousVehicle ()
	{
		Destroy (SelectedVehicle);
		SelectedVehicleIndex--;
		if(SelectedVehicleIndex == -1)
		{
			SelectedVehicleIndex = AllGameplayVehicles.Length-1; 
		}
		SpawnSelectedIndexVehicle (); 
		Debug.LogError ("Prev Pay = " + SelectedVehicleIndex); 
	}
	void SpawnSelectedIndexVehicle ()
	{
		Debug.Log ("Next SS");
		SelectedVehicle = Instantiate (AllGameplayVehicles[SelectedVehicleIndex]);
		SelectedVehicle.transform.position = SpawnTransform.position;
		SelectedVehicle.transform.rotation = SpawnTransform.rotation;
		TestLocked ();  
	}
	void Unlocked (bool flag)
	{
		UnlockedGO.SetActive (flag);
		LockedGO.SetActive (!flag);
	}
	void TestLocked () 
	{
		int state = PlayerPrefs.GetInt ("Vehicle"+SelectedVehicleIndex);
		// A vehicle never bought has no key, reads as 0, and shows as locked with its price.
		if(state == 0)
		{
			Unlocked (false); 
			int price = SelectedVehicle.GetComponent <OffroadCarController> ().Price;

			CurrentVehicleCoins.text = price.ToString (); 
		}
		else
		{
			Unlocked (true); 
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
