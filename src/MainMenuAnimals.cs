using UnityEngine;

/// <summary>
/// Holds data only, on each animal of the menu's carousel: the level that it belongs to, "Farm", "Forest"
/// or "Prehistoric".
/// </summary>
public class MainMenuAnimals : MonoBehaviour {
	
	public string s_animalScene;
}
