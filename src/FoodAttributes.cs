using UnityEngine;

/// <summary>
/// Holds data only, on fruit and meat: how much hunger eating it fills.
/// </summary>
public class FoodAttributes : MonoBehaviour {
	
	public float hungerIncreaseAmount;
}
