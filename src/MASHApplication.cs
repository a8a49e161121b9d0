/*
 * Passes a scene name straight to Application.LoadLevel.
 */
using UnityEngine;

public class MASHApplication {

	public static void LoadLevel (string name) {
		Application.LoadLevel (name);
	}
}
