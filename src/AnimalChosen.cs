using UnityEngine;

/// <summary>
/// Holds data only, on each animal that the player can play: its two animations and its diet, "c" for a
/// carnivore, "h" for a herbivore and "o" for an omnivore.
/// </summary>
public class AnimalChosen : MonoBehaviour {
	
	public string s_animationOnIdle;
	public string s_animationWalk;
	public string s_animalType;
}
