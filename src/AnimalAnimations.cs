/*
 * Stores an animal's stop and walk animation names plus its sound clip.
 */
using UnityEngine;

public class AnimalAnimations : MonoBehaviour {
	
	public string animationPlayOnStop;
	public string animationPlayOnWalk;
	public AudioClip audio_Animal;
}
