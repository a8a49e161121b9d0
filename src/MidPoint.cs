/*
 * Moves this marker Distance units from the player toward a map point, and shows this sprite when
 * out of range or the map point's sprite when within it.
 */
using UnityEngine;

public class MidPoint : MonoBehaviour {
	public GameObject Player;
	public GameObject MapPoint;
	public SpriteRenderer Image;
	public SpriteRenderer MapPointImage;
	public float Distance = 250f;
	// Use this for initialization
	void Start () 
	{
		Image = gameObject.GetComponent <SpriteRenderer> ();
		MapPointImage = MapPoint.GetComponent <SpriteRenderer> ();
	}
	public Vector3 LerpByDistance(Vector3 A, Vector3 B, float x)
	{
		// Returns the point x units from A toward B; if A equals B, the normalized direction is
		// zero and the result is A.
		return x * Vector3.Normalize(B - A) + A;
	}
	// Update is called once per frame
	void Update ()
	{
		if(MapPoint && Player)
		{
		transform.position = LerpByDistance(Player.transform.position,MapPoint.transform.position,Distance);
			float distanceToMapPoint = Vector3.Distance (Player.transform.position, MapPoint.transform.position);
			if(distanceToMapPoint < Distance)
			{
				Image.enabled =false;
				MapPointImage.enabled = true; 
			}
			else
			{
				Image.enabled =true;
				MapPointImage.enabled = false; 
			}
		}
	}
}
