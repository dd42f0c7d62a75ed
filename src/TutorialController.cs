/*
 * Runs a staged tutorial driven by i_Counter: stage 0 rewards horizontal drags that rotate the
 * animal and camera, stages 1 and 3 show a two-second "GoodJob" sprite, and stage 2 rewards
 * vertical drags that walk the animal forward, after which the game returns to the main menu. The
 * shared fl_timer adds up time within a stage and is reset at each advance. HandMovement loops
 * hand-sprite animations for stages 0 and 2, and other scripts read the static use instance.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {
	
	public static TutorialController use;
	public GameObject g_selectedObject;
	public int i_currentSpeed = 10;
	private GameObject g_TempStop;
	
	public GameObject cameraToFollow;
	
	private Vector3 tempMovePos;
	private Vector3 movePosition;
	private bool selectAnimal;
	public bool b_AnimalMovement = false;
	private bool b_canMove = true;
	public GameObject g_StopPrefab;
	public int i_animalSpeed;
	public int i_Counter;
	public float fl_timer;
	public UILabel ui_task;
	public GameObject g_HandObject;
	
	public float fl_currentSpeed = 10;
	private Vector3 fl_tempAnimalMovement;
		public UIAtlas[] myAtlases;
	/// <summary>
	/// Only the first instance becomes use; later ones return before looking up the Elephant.
	/// </summary>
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
		//change selected with name
		g_selectedObject = GameObject.Find("Elephant");

	}	
	void Start () {
		StartCoroutine(HandMovement());
	}
	void Update () {
		if (i_Counter == 1)
		{
			fl_timer += Time.deltaTime;
			if (fl_timer > 2f)
			{
				fl_timer = 0;
				i_Counter++;
			}
			// A HandMovement started here matches neither of its stages and ends at once.
			g_HandObject.GetComponent<UISprite>().atlas = myAtlases[0];
			g_HandObject.GetComponent<UISprite>().spriteName = "GoodJob";	
			StartCoroutine(HandMovement());
		}
		if (i_Counter == 2)
		{
			ui_task.text = "Tilt the camera By Swiping Up and Down!";
		}
		if (i_Counter == 3)
		{
			fl_timer += Time.deltaTime;
			if (fl_timer > 2f)
			{
				fl_timer = 0;
				i_Counter++;
				ui_task.text = string.Empty;
			}
			g_HandObject.GetComponent<UISprite>().atlas = myAtlases[0];
			g_HandObject.GetComponent<UISprite>().spriteName = "GoodJob";	
			StartCoroutine(HandMovement());
		}		
	}
	public void Quit()
	{
		Application.LoadLevel("MainMenu");
	}
	IEnumerator HandMovement()
	{
		if (i_Counter == 0)
		{
			g_HandObject.GetComponent<UISprite>().atlas = myAtlases[1];
			// Ten frames at 0.1 s make a one-second loop that restarts itself while i_Counter
			// stays 0.
			for (int i = 1; i < 11; i++)
			{
				g_HandObject.GetComponent<UISprite>().spriteName = "hand" + i;	
				yield return new WaitForSeconds(0.1f);
				
			}
			StartCoroutine(HandMovement());
		}
		if (i_Counter == 2)
		{
			g_HandObject.GetComponent<UISprite>().atlas = myAtlases[1];
			for (int i = 1; i < 10; i++)
			{
				g_HandObject.GetComponent<UISprite>().spriteName = "handclick" + i;	
				yield return new WaitForSeconds(0.1f);
				
			}
			StartCoroutine(HandMovement());
		}		
	}	
	void OnDrag(DragGesture gesture)
	{
		// Only drags beyond 150 units either way count; fl_timer adds frame time only while they
		// last, so 1.5 s of such dragging advances the stage.
		if (gesture.TotalMove.x > 150 || gesture.TotalMove.x < -150)
		{
			if (i_Counter == 0)
			{
				g_selectedObject.transform.Rotate(Vector3.up * (Time.deltaTime * gesture.TotalMove.x) / 2, Space.World);
				cameraToFollow.transform.Rotate(Vector3.up * (Time.deltaTime * gesture.TotalMove.x) / 2, Space.World);	
				
			
				if (i_Counter == 0)
				{
					fl_timer+= Time.deltaTime;							
					if (fl_timer > 1.5f)
					{
						fl_timer = 0;
						i_Counter++;
					}
				}
			}
		}
		if (gesture.TotalMove.y > 150 || gesture.TotalMove.y < -150)
		{				
			if (i_Counter == 2)
			{
				if (i_Counter == 2)
				{
					fl_timer += Time.deltaTime;
					if (fl_timer > 1.5f)
					{
						fl_timer = 0;
						i_Counter++;
						StartCoroutine(TutorialFinished());
					}
				}
				// Distance scales with drag length: TotalMove.y 200, deltaTime 0.02 and speed 10
				// give 200*0.02/40*10 = 1 unit forward.
				fl_tempAnimalMovement = Vector3.forward * gesture.TotalMove.y * Time.deltaTime / 40 * fl_currentSpeed;
				g_selectedObject.transform.Translate(fl_tempAnimalMovement);
				g_selectedObject.GetComponent<Animation>()["walk"].speed = 2;
				g_selectedObject.GetComponent<Animation>().CrossFade("walk");
			}
		}
	}
	IEnumerator TutorialFinished()
	{
		yield return new WaitForSeconds(1.3f);
		Application.LoadLevel("MainMenu");
	}
}
