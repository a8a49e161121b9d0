/*
 * Holds only a vehicle's coin price, which Example sets per prefab.
 */
using UnityEngine;

public class OffroadCarController : MonoBehaviour
{
	public int Price;
}
