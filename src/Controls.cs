using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the player's animal in the Farm, Forest and Prehistoric levels: its moves by drags, the mission
/// targets and the sounds.
/// </summary>
public class Controls : MonoBehaviour {
	
	/// <summary>
	/// Only the first instance becomes use. A later one returns from Awake without looking up the animal.
	/// </summary>
	public static Controls use;
	public GameObject g_selectedObject;
	/// <summary>
	/// Mission n targets entry n-1.
	/// </summary>
	public List<GameObject> list_currentAnimals = new List<GameObject>();
	/// <summary>
	/// AnimalAttributes and StopAnimal turn this off to hold the animal still.
	/// </summary>
	public bool b_AnimalMovement = true;
	public Vector3 fl_tempAnimalMovement;
	/// <summary>
	/// AnimalAttributes sets this from hunger and thirst, from 0.25 to 1.
	/// </summary>
	public float fl_currentSpeed = 1f;
	public int i_animalSpeed = 10;
	public bool b_mute;
	/// <summary>
	/// False while the walk sound plays, so that it does not stack.
	/// </summary>
	public bool b_PlaySoundLoop = true;
	public AudioClip audio_Walk;
	public AudioClip audio_Eating;
	public AudioClip audio_Beep;
	
	void Awake()
	{
		if(!use)
		{
			use = this;
		}
		else
		{
			return;
		}
		// The level holds its animals inactive under Animals. Only the one picked for this level in the
		// menu, such as "Sheep", is activated; a level played without the menu takes its first animal.
		Transform animals = GameObject.Find("Animals").transform;
		if (MenuController.s_animalPicked != null)
		{
			g_selectedObject = animals.FindChild(MenuController.s_animalPicked[MenuController.i_levelPicked]).gameObject;
		}
		else
		{
			g_selectedObject = animals.GetChild(0).gameObject;
		}
		g_selectedObject.SetActive(true);
	}
	
	void OnDrag(DragGesture gesture)
	{
		// As in the tutorial, a drag counts only once its total move passes 150 either way on that axis.
		// The animal and the camera turn by the same angle, so the view stays behind the animal.
		if (gesture.TotalMove.x > 150 || gesture.TotalMove.x < -150)
		{
			g_selectedObject.transform.Rotate(Vector3.up * (Time.deltaTime * gesture.TotalMove.x) / 2, Space.World);
			Camera.main.transform.Rotate(Vector3.up * (Time.deltaTime * gesture.TotalMove.x) / 2, Space.World);
		}
		// An upward swipe walks the animal forward and a downward one backward, at the speed that its
		// needs allow.
		if ((gesture.TotalMove.y > 150 || gesture.TotalMove.y < -150) && b_AnimalMovement)
		{
			fl_tempAnimalMovement = Vector3.forward * gesture.TotalMove.y * Time.deltaTime / 40 * fl_currentSpeed;
			g_selectedObject.transform.Translate(fl_tempAnimalMovement);
		}
	}
	
	public void PlayAudio(AudioClip clip)
	{
		if (!b_mute)
		{
			audio.PlayOneShot(clip);
		}
	}
	
	public void PlayBeepAudio()
	{
		PlayAudio(audio_Beep);
	}
	
	public IEnumerator PlayAudioLoop(AudioClip clip)
	{
		b_PlaySoundLoop = false;
		PlayAudio(clip);
		yield return new WaitForSeconds(clip.length);
		b_PlaySoundLoop = true;
	}
	
	/// <summary>
	/// Waits delay seconds, then takes target's scale from from to to over time seconds.
	/// </summary>
	public IEnumerator ScaleTransition(GameObject target, Vector3 from, Vector3 to, float time, float delay)
	{
		yield return new WaitForSeconds(delay);
		float fl_elapsed = 0f;
		while (fl_elapsed < time)
		{
			fl_elapsed += Time.deltaTime;
			target.transform.localScale = Vector3.Lerp(from, to, fl_elapsed / time);
			yield return 0;
		}
	}
	
	/// <summary>
	/// The new task grows by half and settles back, 0.4 seconds each way.
	/// </summary>
	public IEnumerator ShowTaskLabel()
	{
		GameObject g_taskLabel = GameObject.Find("TaskLabel");
		StartCoroutine(ScaleTransition(g_taskLabel, Vector3.one, new Vector3(1.5f, 1.5f, 1.5f), 0.4f, 0f));
		yield return new WaitForSeconds(0.4f);
		StartCoroutine(ScaleTransition(g_taskLabel, new Vector3(1.5f, 1.5f, 1.5f), Vector3.one, 0.4f, 0f));
	}
}
