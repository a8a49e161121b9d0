using UnityEngine;

public class ObjectsEnabler : MonoBehaviour
{

    public GameObject[] GameObjectstoEnable;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.tag == "Player")
		{
			Debug.Log("The player enters" + other.gameObject.tag);

			// Runs on every Player entry, not just the first.
			for (int i = 0; i < GameObjectstoEnable.Length; i++)
			{
				GameObjectstoEnable[i].SetActive(true);
				
			}
		}
		
	}
}
