/*
 * Declares a component whose constructor and static Ground method do nothing.
 */
using UnityEngine;

public class SnapToGround : MonoBehaviour {

	public SnapToGround () {
		}
	public static void Ground()
	{
		

	}

}
