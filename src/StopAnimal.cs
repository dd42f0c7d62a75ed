/*
 * Halts an object tagged "animal" that stays in this trigger: it clears the movement flag on
 * TutorialController (Tutorial level) or on Controls (after 0.05 s), plays an idle animation, then
 * destroys this stop object.
 */
using UnityEngine;
using System.Collections;

public class StopAnimal : MonoBehaviour {
	
	IEnumerator OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "animal")
		{
			
			if (Application.loadedLevelName == "Tutorial")
			{
				TutorialController.use.b_AnimalMovement = false;
				
				other.animation.Play("idleLookAround");
				if (TutorialController.use.g_selectedObject)
				{
					Destroy(gameObject,0.25f);
				}
			}
			else
			{
				yield return new WaitForSeconds(0.05f);
				Controls.use.b_AnimalMovement = false;
				other.animation.Play(other.GetComponent<AnimalChosen>().s_animationOnIdle);
				Destroy(gameObject);
			}
		}
	}
}
