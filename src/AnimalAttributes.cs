/*
 * Runs the player animal in a scene. It loads its saved age, size and mission number from
 * PlayerPrefs under keys built from the GameObject's name, takes the mission target from
 * Controls.use.list_currentAnimals and marks it with an arrow. Each frame, Update raycasts for
 * blocking colliders, counts down the task timer, drains hunger and thirst into a movement speed
 * on Controls, switches between walk and idle animations, and measures the distance to the target
 * to set a beep rate and check for completion. Reaching the target runs UpdateTasks, which
 * advances and saves the mission number and may load a random mini-game scene; ChangeTask then
 * ages and grows the animal and spawns the next target. Awake must load the mission before the
 * scene setup, because that setup indexes the target list by the mission number.
 */
using UnityEngine;
using System.Collections;

public class AnimalAttributes : MonoBehaviour 
{
	private GameObject g_hungerBar;
	private GameObject g_thirstBar;
	private GameObject g_ageLabel;
	private UILabel ui_ageLabel;
	private GameObject g_Lion;
	private GameObject g_Tiger;
	/// <summary>
	/// Added to both the ray origin and its direction in HitCollider; every scene branch in
	/// GetCurrentScene sets it to zero.
	/// </summary>
	private Vector3 rayOffset;
	/// <summary>
	/// Arrow instance spawned above the current target by TaskObjectiveFindMission and destroyed in
	/// UpdateAll when the target is reached.
	/// </summary>
	public GameObject g_Arrow;
	private float fl_sinWaveY;
	private float fl_ArrowOffset;
	private UILabel g_timerLabel;
	private UILabel g_taskLabel;
	/// <summary>
	/// Beep state for UpdateAll: true means the next unmuted UpdateAll plays a beep, false means
	/// fl_beepTimer is counting toward speedOfTimer before re-arming.
	/// </summary>
	private bool b_playAudioOnce = true;
	public int i_age = 0;
	public int i_foodToTake = 0;
	/// <summary>
	/// Copy of i_missions taken when a target is spawned; UpdateAll passes it to UpdateTasks as the
	/// mission just finished.
	/// </summary>
	private int i_currentMission = 0;
	private int i_foodGathered;
	/// <summary>
	/// Last object hit by the forward ray in HitCollider; it keeps the previous hit when the ray
	/// misses.
	/// </summary>
	public GameObject g_object;
	/// <summary>
	/// Both needs stay between 0 and 100 after the clamp in UpdateHunger, and their average sets
	/// the movement speed.
	/// </summary>
	private float fl_thirstValue;
	private float fl_hungerValue;
	/// <summary>
	/// Uniform scale of the animal, loaded in GetScale, grown by UpdateAge and saved by UpdateScale
	/// under the name plus "size".
	/// </summary>
	private float scale;
	/// <summary>
	/// Seconds left on the current task; Awake and ChangeTask refill it from fl_timeForEachTask,
	/// and UpdateTime counts it down.
	/// </summary>
	private float fl_timeRemainingForTask;
	private float fl_timeForEachTask = 120f;
	private float fl_DistanceToTravel;
	public float fl_distance;
	private bool b_finishedLevel;
	private bool b_gotChest = false;
	private bool b_foundChildren = false;
	private bool b_fedChildren = false;
	private bool b_ThirstFilled = false;
	private bool b_GotBack = false;
	private bool b_powerAura = false;
	private bool b_gotKey = false;
	/// <summary>
	/// Seconds between proximity beeps, chosen from the distance bands in UpdateAll; it holds 1
	/// until UpdateAll first picks a band.
	/// </summary>
	private float speedOfTimer = 1f;
	public string s_textAge;
	public string s_animalType;
	public int i_currentScene;
	/// <summary>
	/// One-based mission number persisted under the name plus "level"; it indexes the target list
	/// and selects the task label text.
	/// </summary>
	public int i_missions = 0;
	public float fl_distanceTravelled = 0;
	/// <summary>
	/// Target of the current mission, taken from Controls.use.list_currentAnimals; UpdateAll
	/// measures the distance to it every frame.
	/// </summary>
	public GameObject g_currentObject;
	/// <summary>
	/// Average of thirst and hunger, recomputed every frame in UpdateHunger and read by
	/// CalculateSpeed.
	/// </summary>
	public float fl_overall;
	/// <summary>
	/// Despite the names, previousTransform holds this frame's position and nextTransform holds the
	/// position saved at the end of the last StopWalkAnimation call.
	/// </summary>
	private Vector3 previousTransform;
	private Vector3 nextTransform;
	/// <summary>
	/// Static, so it keeps its value across scene loads; StartMiniGame sets it to true before
	/// loading a mini-game scene.
	/// </summary>
	public static bool b_loadMini = false;
	public GameObject g_DistanceLabel;
	private UILabel g_DistanceLabelComponent;
	/// <summary>
	/// Time gathered since the last beep while b_playAudioOnce is false; it goes back to zero each
	/// time the beep re-arms.
	/// </summary>
	private float fl_beepTimer;

	
	/****************************************
	 * Before everything is called, set up the
	 * labels, bars and mission of the main 
	 * character that we will work with
	 * throughout the game
	 * **************************************/
	void Awake()
	{
		// Reports the in-game screen view through the analytics singleton each time this component
		// wakes.
		Singleton<AndroidGoogleAnalytics>.instance.SendView("Android - In Game");
		//Find the two sliders to work with 
		GetScale();
		// GetScale has already run, so scale holds the saved size before UpdateScale applies it at
		// the end of Awake; on a first run that is the current localScale.x. Bars and labels are
		// looked up by GameObject name, so a renamed object makes Find return null and the
		// GetComponent calls fail.
		g_hungerBar = GameObject.Find("HungerBar");
		g_thirstBar = GameObject.Find("ThirstBar");
		g_ageLabel = GameObject.Find("AgeLabel");
    	ui_ageLabel = g_ageLabel.GetComponent<UILabel>();
		//Set the starting thirst and hunger values, hunger is taken from the bar
		fl_hungerValue = 100;
		// Thirst starts at 75 in every scene because it is never saved. The hunger value of 100
		// set just above is replaced on the next lines by whatever the hunger bar currently holds.
		fl_thirstValue = 75;
		fl_timeRemainingForTask = fl_timeForEachTask;
		fl_hungerValue = g_hungerBar.GetComponent<EnergyBar>().valueCurrent;
		g_hungerBar.GetComponent<EnergyBar>().valueCurrent = (int)fl_hungerValue;
		
		//Get timer and task labels
		g_timerLabel = GameObject.Find("TimeLabel").GetComponent<UILabel>();
		g_taskLabel = GameObject.Find("TaskLabel").GetComponent<UILabel>();
		g_DistanceLabel = GameObject.Find("DistanceLabel");
		// UpdateAll fills the distance label every frame.
		g_DistanceLabelComponent = g_DistanceLabel.GetComponent<UILabel>();
		//Get the scene name and age to determine what tasks to do
		GetCurrentMission();
		// GetCurrentMission ran just before this call because GetCurrentScene spawns the target at
		// index i_missions - 1; with i_missions still 0, that index would be -1.
		GetCurrentScene();
		// Age is loaded before UpdateScale so the age label shows the saved value. UpdateScale
		// also saves scale, so a first run stores the starting size.
		GetCurrentAge();
		//Scale the player depending on their age
		UpdateScale();
		GetCurrentMission();
	}
	 
	/****************************************
	 * Update the camera distance based on the
	 * scene and the age of the animal. 
	 * @returns none
	 * ***************************************/
	void UpdateCameraDistance()
	{	

		
		// Get the camera distance based on the scene and the age. 
		if(i_currentScene == 0)
		{
			// Each call adds the age divided by a per-scene divisor to the SmoothFollow height,
			// tempHeight and distance. It reads the values from Camera.main and writes them to the
			// object named "Main Camera". The additions pile up across calls, so in the Farm, ages
			// 1 and then 2 add 1/40 + 2/40 = 0.075 in total.
			print("Entered cam distance");
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = Camera.main.GetComponent<SmoothFollow>().height + i_age/40f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().tempHeight = Camera.main.GetComponent<SmoothFollow>().tempHeight + i_age/40f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = Camera.main.GetComponent<SmoothFollow>().distance + i_age/40f;
		}
		else if(i_currentScene == 1)
		{
			print("Entered cam distance");
			// Forest divides by 10: at age 3 each call adds 0.3.
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = Camera.main.GetComponent<SmoothFollow>().height + i_age/10f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().tempHeight = Camera.main.GetComponent<SmoothFollow>().tempHeight + i_age/10f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = Camera.main.GetComponent<SmoothFollow>().distance + i_age/10f;
		}
		else
		{
			// Any other scene index divides by 7.5: at age 3 each call adds 0.4.
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = Camera.main.GetComponent<SmoothFollow>().height + i_age/7.5f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().tempHeight = Camera.main.GetComponent<SmoothFollow>().tempHeight + i_age/7.5f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = Camera.main.GetComponent<SmoothFollow>().distance + i_age/7.5f;
		}
	}
	
	/*****************************************
	 * Gets the previous scale of the animal and
	 * applies it to a float
	 * @returns none 
	 * **************************************/
	private void GetScale()
	{
		// Keys are the GameObject's name followed by "size", "age" or "level", so each differently
		// named animal keeps its own progress. With no saved size, the scale set in the scene is
		// used.
		if(!PlayerPrefs.HasKey(gameObject.name + "size")){
			scale = gameObject.transform.localScale.x; 
		}
		else{
				scale = PlayerPrefs.GetFloat(gameObject.name + "size");
        }
	}
	/******************************************
	 * Grab the current age that was playersaved.
	 * @returns none
	 * ***************************************/
	private void GetCurrentAge()
	{
		// With no saved age, 0 is stored, but i_age keeps the value it already has, which is 0
		// unless it was set on the component.
		if(!PlayerPrefs.HasKey(gameObject.name + "age"))
		{
			PlayerPrefs.SetInt(gameObject.name + "age", 0);
		}
		else{
			i_age = PlayerPrefs.GetInt(gameObject.name + "age");
        }
		print(i_age);
	}
	
	/*****************************************
	 * Gets what the current scene is and
	 * sets the tasks based on the scene 
	 * @returns none
	 * ***************************************/
	private void GetCurrentScene()
	{
		// The three names are checked with separate ifs. A level with any other name leaves
		// i_currentScene at its existing value and spawns no target or task label.
		if(Application.loadedLevelName == "Farm")
		{
			i_currentScene = 0;
			TaskObjectiveFarm();
			rayOffset = new Vector3(0f,0f,0f);
		}
		if(Application.loadedLevelName == "Forest")
		{
			i_currentScene = 1;
			TaskObjectiveForest();
			rayOffset = new Vector3(0f,0f,0f);
		}
		if(Application.loadedLevelName == "Prehistoric")
        {
			i_currentScene = 2;
			TaskObjectivePrehistoric();
			rayOffset = new Vector3(0f,0f,0f);
		}
	}
	/*****************************************
	 * Grab the current mission of the player
	 * the mission is directly related to age
	 * and will be tracked as such. 
	 * @returns none
	 * **************************************/
	private void GetCurrentMission()
	{
		// A first run starts at mission 1 and saves it immediately.
		if(!PlayerPrefs.HasKey(gameObject.name + "level"))
		{
			i_missions = 1;
			PlayerPrefs.SetInt(gameObject.name + "level", i_missions);
		}
		else{
			i_missions = PlayerPrefs.GetInt(gameObject.name + "level");
		}
	}
	
	/*****************************************
	 * Find the animal type of the player.
	 * The type letter set on the chosen animal
	 * determines its diet.
	 * @returns none
	 * **************************************/
	private void FindAnimalType()
	{
		// Reads the one-letter type set on AnimalChosen. Any other letter leaves s_animalType as
		// it is, and OnTriggerEnter then lets the animal eat nothing unless that value already
		// names one of the three diets.
		if(GetComponent<AnimalChosen>().s_animalType == "c") {s_animalType = "carnivore";}
		if(GetComponent<AnimalChosen>().s_animalType == "h") {s_animalType = "herbivore";}
		if(GetComponent<AnimalChosen>().s_animalType == "o") {s_animalType = "omnivore";}
	}

	/// <summary>
	/// Runs after Awake. The diet is resolved at once and the camera is moved two seconds later;
	/// later camera changes come only from UpdateAge.
	/// </summary>
	IEnumerator Start()
	{
		FindAnimalType();
		yield return new WaitForSeconds(2f); 
		UpdateCameraDistance();
	}
	
	/*****************************************
	 * Update the Character and replace frequently
	 * to always check if conditions need to be updated
	 * and so the animationchanges and the scene updates
	 * correctly. 
	 * @returns none
	 * **************************************/
	void Update()
	{	
		// The steps run in this order each frame. The reset at the end of Update therefore sees
		// any movement stop set by HitCollider this frame, or by eating during physics, and clears
		// fl_tempAnimalMovement as well.
		HitCollider();
		UpdateTime();
		UpdateHunger();
		StopWalkAnimation();
		//Call the update functions for each level based on the current scene. 
		if(i_currentScene == 0)
		{
			// All three scene branches call the same UpdateAll; a scene index outside 0 to 2 skips
			// target tracking, beeping and task completion entirely.
			UpdateLevelFarm();
		}

		else if(i_currentScene == 1)
		{
			UpdateLevelForest();
		}

		else if(i_currentScene == 2)
		{
			UpdateLevelPrehistoric();
		}
		
		// Unity bug fix, sometimes this value is not reset. 
		if(Controls.use.b_AnimalMovement == false)
		{
			Controls.use.fl_tempAnimalMovement = Vector3.zero;
		}
	}

	//Check if the animal is moving or not and trigger the corresponding animation
	void StopWalkAnimation()
	{
		// Movement is detected by comparing this frame's position with the one saved at the end of
		// the previous call. Any change of position plays the walk animation, including one not
		// caused by the controls.
		previousTransform = transform.position;
		
		if (previousTransform != nextTransform)
		{
			animation.Play(GetComponent<AnimalChosen>().s_animationWalk);
		
			if(Controls.use.b_PlaySoundLoop)
			{
				// StartCoroutine is reached on each moving frame while
				// Controls.use.b_PlaySoundLoop is true, so how often the walk loop starts depends
				// on when Controls clears that flag.
				StartCoroutine(Controls.use.PlayAudioLoop(Controls.use.audio_Walk));
			}
		}
		
		else
		{	
			animation.Play(GetComponent<AnimalChosen>().s_animationOnIdle);
		}
		
		// Saved last, so the next call compares against where the animal stood at the end of this
		// frame.
		nextTransform = transform.position;
	}
	
	/*****************************************
	 * Raycast for the player to determine distance between target
	 * and the player. If the distance is less than a certain value,
	 * prevent the player from walking
	 * @returns none
	 * **************************************/
	void HitCollider()
	{
		RaycastHit hit;
		
		// The ray has no length limit and starts at the pivot, since rayOffset is zero in every
		// scene; hit reports the nearest collider along transform.forward.
		if(Physics.Raycast(transform.position + rayOffset, transform.forward + rayOffset, out hit))
		{
			g_object = hit.transform.gameObject;
			
			// Only a stopcollider closer than 4 units blocks movement; at 4 or more, or with any
			// other tag, movement is allowed again. When the ray hits nothing, the flag keeps its
			// last value.
			if(hit.transform.tag == "stopcollider" && hit.distance < 4f)
			{
				Controls.use.b_AnimalMovement = false;
			}
			else
			{
				Controls.use.b_AnimalMovement = true;
			}
			
			Debug.DrawLine(this.transform.position, hit.transform.position);
		}
	}
	
	void UpdateLevelFarm()
	{
		UpdateAll();
	}
	
	void UpdateLevelForest()
	{
		UpdateAll();
	}
	
	void UpdateLevelPrehistoric()
	{
		UpdateAll();
	}
	
	void UpdateAll()
	{
		// Straight-line distance in world units between the two pivots; it drives the label, the
		// beep rate and the completion check below.
		fl_distance = Vector3.Distance(transform.position, g_currentObject.transform.position);
		
		if(Language.CurrentLanguage() == LanguageCode.AR)
        {
			// Arabic text goes through ArabicFixer.Fix before display, the same pattern used for
			// every localized label here. The "f0" format rounds, so 47.6 shows as 48.
			g_DistanceLabelComponent.text = ArabicSupport.ArabicFixer.Fix(Language.Get("DISTANCE_TO_TARGET_TEXT")) + ": " + fl_distance.ToString("f0");
        }
		else
        {
			g_DistanceLabelComponent.text = Language.Get("DISTANCE_TO_TARGET_TEXT") + ": " + fl_distance.ToString("f0");
        }
		
		// A beep plays, then fl_beepTimer gathers frame time until it passes speedOfTimer and
		// re-arms, and the following frame beeps again. Beeps therefore come about every
		// speedOfTimer seconds plus one frame. While muted, neither the beep nor the timer
		// advances.
		if(Controls.use.b_mute == false)
		{
			if(b_playAudioOnce == true)
			{
				b_playAudioOnce = false;
				Controls.use.PlayBeepAudio();
			}
			else if(b_playAudioOnce == false)
			{
				fl_beepTimer += Time.deltaTime;
				if(fl_beepTimer > speedOfTimer)
				{
					b_playAudioOnce = true;
					fl_beepTimer = 0f;
				}	
			}
		}
		
		// Closer targets beep faster: 120 units gives 2 s, 60 gives 1 s, 10 gives 0.5 s. A
		// distance of exactly 100, 75, 50 or 25 matches no band and keeps the previous interval.
		if(fl_distance > 100)
		{
			speedOfTimer = 2.0f;
		}
		else if(fl_distance < 100 && fl_distance > 75)
		{
			speedOfTimer = 1.5f;
		}
		else if(fl_distance < 75 && fl_distance > 50)
		{
			speedOfTimer = 1.0f;
		}
		else if(fl_distance < 50 && fl_distance > 25)
		{
			speedOfTimer = 0.75f;
		}
		else if(fl_distance < 25)
		{
			speedOfTimer = 0.5f;	
		}
		
		// Farm and Forest complete within 10 units, any other scene within 15. The check runs
		// every frame and UpdateTasks spawns the next target at once, so a new target already
		// inside the radius completes on the following frame.
		if(Application.loadedLevelName == "Farm" || Application.loadedLevelName == "Forest")
        {
			if(fl_distance < 10f)
			{
				// The old arrow is destroyed before UpdateTasks creates one for the next target;
				// b_finishedLevel is the gate that UpdateTasks checks.
				Destroy(g_Arrow);
				b_finishedLevel = true;
				UpdateTasks(i_currentMission);
			}	
		}
		
		else if(fl_distance < 15f)
        {
			Destroy(g_Arrow);
			b_finishedLevel = true;
			UpdateTasks(i_currentMission);
		}
	}
	/*****************************************
	 * Sets the positions to seek for each scene,
	 * if textual objectives exist, update them 
	 * accordingly
	 * @returns none
	 * **************************************/
	void TaskObjectiveForest()
	{
		// Arrow height above the target is 3 units in Farm and Forest and 8 in Prehistoric. It
		// must be set before TaskObjectiveFindMission spawns the arrow.
		fl_ArrowOffset = 3f;
		TaskObjectiveFindMission(i_missions);
		TaskLabelForest();
		
	}
	
	void TaskObjectiveFarm()
	{
		fl_ArrowOffset = 3f;
		TaskObjectiveFindMission(i_missions);
		TaskLabelFarm();
	}
	void TaskObjectivePrehistoric()
	{
		fl_ArrowOffset = 8.0f;
		print("Inside Dino");
		TaskObjectiveFindMission(i_missions);
		TaskLabelPrehistoric();
		
	}
	
	void TaskObjectiveFindMission(int objectnumber)
	{
		// Mission numbers are one-based, so mission 1 uses element 0. The list needs an element
		// for every mission UpdateTasks can reach: 1 to 25 in Farm, 1 to 24 in Forest and 1 to 19
		// in Prehistoric.
		g_currentObject = Controls.use.list_currentAnimals[objectnumber - 1];
		Controls.use.list_currentAnimals[objectnumber - 1].SetActive(true);
		// Copies i_missions rather than the parameter; every caller passes i_missions, so the two
		// agree.
		i_currentMission = i_missions;
		
		//Animate the Arrow above the animal to be tracked
		g_Arrow = Instantiate(Resources.Load("Arrow"), new Vector3(g_currentObject.transform.position.x, 
			g_currentObject.transform.position.y + fl_ArrowOffset, g_currentObject.transform.position.z), transform.rotation) as GameObject;
		g_Arrow.transform.parent = g_currentObject.transform;
	}
	
	/*****************************************
	 * Increase hunger value for feeding
	 * @returns none
	 * **************************************/
	public void IncreaseHunger(float valueIncrease)
	{
		// Nothing is clamped here; UpdateHunger caps the value at 100 on the next frame, so
		// feeding 30 at 90 ends at 100.
		fl_hungerValue = fl_hungerValue + valueIncrease;
	}
	
	/*****************************************
	 * When walking over a food game item, determine its type
	 * and if this animal can eat it. After determining this, play the 
	 * eating animation 
	 * @returns none
	 * **************************************/
	void OnTriggerEnter(Collider other)
	{
		//Food assumed to be "fruits";
		if(other.gameObject.tag == "fruit")
		{

			//Carnivores cannot eat fruits
			if(s_animalType == "herbivore" || s_animalType == "omnivore")
			{
				// The food object must carry FoodAttributes, because its amount is read before the
				// object is destroyed. Movement is stopped and the speed set to 0 here. Food the
				// diet rules out is left in place.
				Instantiate(Resources.Load("Hunger"), transform.position + new Vector3(0f, 3f, 0f), Quaternion.Euler(0f, 0f, 0f));
				Controls.use.b_AnimalMovement = false;
				IncreaseHunger(other.GetComponent<FoodAttributes>().hungerIncreaseAmount);
				Destroy(other.gameObject);	
				Controls.use.i_animalSpeed = 0;
				Controls.use.PlayAudio(Controls.use.audio_Eating);		
			}
		}
		
		//Food assumed to be "meats";
		if(other.gameObject.tag == "meat")
		{	
			//Herbivores cannot eat meats
			if(s_animalType == "carnivore" || s_animalType == "omnivore")
			{
				// Same steps as for fruit, allowed for carnivores and omnivores.
				Instantiate(Resources.Load("Hunger"), transform.position + new Vector3(0f, 3f, 0f), Quaternion.Euler(0f, 0f, 0f));
				Controls.use.b_AnimalMovement = false;
				IncreaseHunger(other.GetComponent<FoodAttributes>().hungerIncreaseAmount);
				Destroy(other.gameObject);
				Controls.use.i_animalSpeed = 0;
				Controls.use.PlayAudio(Controls.use.audio_Eating);
			}
		}
		
		
		if(other.gameObject.tag == "chest")
		{
			// Chests are collected by any animal type; only the flag is recorded.
			b_gotChest = true;
			Destroy(other.gameObject);
		}
	}
	
	/*****************************************
	 * Player can constantly access water sources
	 * to continuously drink and get thirsted
	 * @returns none
	 * **************************************/
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "water")
		{
			// Standing in water adds 4 thirst per second. With the 0.25 per second drain in
			// UpdateHunger the net gain is 3.75, so going from 75 to above 95 takes about 5.3
			// seconds.
			fl_thirstValue += 4*Time.deltaTime;
			
			//Play the particle effect meant for this
			if(!(GameObject.Find("WaterDrops(Clone)")))
			{
				// Instantiate names the copy "WaterDrops(Clone)", which the Find check above looks
				// for, so only one drop effect exists at a time.
				Instantiate(Resources.Load("WaterDrops"), transform.position + new Vector3(0f,7f,0f), Quaternion.Euler(0f, 0f, 0f));
			}
		}
		
		// A full drink is recorded only during mission 11, once thirst passes 95 while the animal
		// is still in the water.
		if(other.gameObject.tag == "water" && i_currentMission == 11 && fl_thirstValue > 95)
		{
			b_ThirstFilled = true;
		}
	}
	/*****************************************
	 * UpdateAge so that the size of the animal will
	 * be increased.
	 * @returns none
	 * **************************************/
	public void UpdateAge()
	{
		// Each level-up saves the new age, grows the camera offsets by the new age's share and
		// grows scale by 0.025, so a scale of 1.0 becomes 1.1 after four finished tasks.
		Instantiate(Resources.Load("LevelUp"), transform.position + new Vector3(0f, 3.5f, 0f), Quaternion.Euler(0f, 0f, 0f));
		i_age++;
		PlayerPrefs.SetInt(gameObject.name + "age", i_age);
		UpdateCameraDistance();
		scale += 0.025f;
		UpdateScale();
	}
	
	/// <summary>
	/// Applies scale to the transform, saves it under the name plus "size" and refreshes the age
	/// label. The saved size is applied first but is replaced by scale within the same call; a
	/// missing key reads as 0 from PlayerPrefs.GetFloat.
	/// </summary>
	public void UpdateScale()
	{
		//Set the local scale to the previous scale
		transform.localScale = new Vector3(PlayerPrefs.GetFloat(gameObject.name + "size"),PlayerPrefs.GetFloat(gameObject.name + "size"),PlayerPrefs.GetFloat(gameObject.name + "size"));
		
		
		//Update the text preceding the age based on 
		//the language that the user is using
		if(Language.CurrentLanguage() == LanguageCode.AR)
        {
			ui_ageLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("AGE_TEXT")) + ": " +  i_age.ToString();
        }
		else
        {
			ui_ageLabel.text = Language.Get("AGE_TEXT") + ": " +  i_age.ToString();
        }
		
		//Apply the scale and save it
		transform.localScale = new Vector3(scale, scale, scale);
		// Saving here makes the grown size the starting size on the next load, through GetScale.
		PlayerPrefs.SetFloat(gameObject.name + "size", scale);
	}
	
	private void UpdateHunger()
	{
		// Both needs drain 0.25 per second, so a full 100 empties in 400 seconds without food or
		// water.
		fl_thirstValue -= Time.deltaTime/4;
		fl_hungerValue -= Time.deltaTime/4;
		// The average is taken before the clamp below, so a value pushed past 100 by feeding or by
		// a finished task counts unclamped in this frame's average. With hunger 80 and thirst 60
		// it is 70.
		fl_overall = (fl_thirstValue + fl_hungerValue)/2;
		
		//Crop the thirst and hunger value within their ranges 
		if(fl_thirstValue > 100){fl_thirstValue = 100;}
		if(fl_hungerValue > 100){fl_hungerValue = 100;}
		if(fl_thirstValue < 0){fl_thirstValue = 0;}
		if(fl_hungerValue < 0){fl_hungerValue = 0;}
		
		// Speed is set from this frame's average before the bars are redrawn.
		CalculateSpeed();
		// The casts drop the fraction, so 74.9 shows as 74.
		g_thirstBar.GetComponent<EnergyBar>().valueCurrent = (int)fl_thirstValue;
		g_hungerBar.GetComponent<EnergyBar>().valueCurrent = (int)fl_hungerValue;
	}
	
	/*****************************************
	 * Determines the speed that the animal will
	 * move at
	 * @returns none
	 * **************************************/
	private void CalculateSpeed()
	{
		//Calculate the speed based on the average of the hunger and thirst values
		
		if(fl_overall > 75)
		{
			// Above 75 gives full speed, above 50 gives 0.75, above 25 gives 0.5 and below 25
			// gives 0.25; an average of 70 gives 0.75. Exactly 75, 50 or 25 matches no band and
			// keeps the previous speed.
			Controls.use.fl_currentSpeed = 1f;
		}
		if(fl_overall > 50 && fl_overall < 75)
		{
			Controls.use.fl_currentSpeed = 0.75f;
		}
		if(fl_overall > 25 && fl_overall < 50)
		{
			Controls.use.fl_currentSpeed = 0.5f;
		}
		if(fl_overall < 25)
		{
			Controls.use.fl_currentSpeed = 0.25f;
		}
	}
	
	/*****************************************
	 * Update the task based on the mission 
	 * that the player is on.
	 * @returns none
	 * **************************************/
	private void UpdateTasks(int missionnumber)
	{
		// Acts only after UpdateAll has set b_finishedLevel; missionnumber arrives as the mission
		// just finished.
		if(b_finishedLevel)
		{
			StartCoroutine(Controls.use.ShowTaskLabel());
			StartCoroutine(Controls.use.ScaleTransition(g_ageLabel, new Vector3(1f,1f,1f), new Vector3(1.5f,1.5f,1.5f),0.4f, 0f));
		
			// Now the next mission: finishing 4 gives 5.
			missionnumber++;

			// A mini-game starts after finishing missions 4, 8, 11, 14 and 17. StartCoroutine runs
			// StartMiniGame up to its first yield at once, so its scene load is requested before
			// the new number is saved below.
			if(missionnumber == 5)
            {
				StartCoroutine("StartMiniGame");
			}
			if(missionnumber == 9)
            {
				StartCoroutine("StartMiniGame");
			}
			if(missionnumber == 12)
            {
				StartCoroutine("StartMiniGame");
			}
			if(missionnumber == 15)
            {
				StartCoroutine("StartMiniGame");
			}
			if(missionnumber == 18)
			{
				StartCoroutine("StartMiniGame");
			}
			
			//Used to reset levels
			if(missionnumber >= 26 && i_currentScene == 0)
			{
				// The cycle wraps to mission 1 with a mini-game: Farm after finishing 25, Forest
				// after 24, Prehistoric after 19. For example, finishing Forest mission 24 gives
				// 25, which is reset to 1 and saved as 1.
				missionnumber = 1;
				StartCoroutine("StartMiniGame");
			}
			else if(missionnumber >= 25 && i_currentScene == 1)
			{
				missionnumber = 1;
				StartCoroutine("StartMiniGame");
			}
			else if(missionnumber >= 20 && i_currentScene == 2)
			{
				missionnumber = 1;
				StartCoroutine("StartMiniGame");
			}
			// Completing a task adds 50 to each need; the cap of 100 is applied on the next
			// UpdateHunger.
			fl_thirstValue += 50;
			fl_hungerValue += 50;
			
			//Set new mission number to the player object
			PlayerPrefs.SetInt(gameObject.name + "level",missionnumber);
			
			// ChangeTask then ages the animal, resets the timer and spawns the target for the
			// number just saved.
			ChangeTask(missionnumber);
		}
	}
	/*****************************************
	 * Load a random minigame, then fall back to
	 * the runner game after 4 seconds. 
	 * @returns none
	 * **************************************/
	IEnumerator StartMiniGame()
    { 
		// Random.Range with int arguments excludes the maximum, so the roll is 0 to 6. MemoryGame
		// comes up on 2, 3 or 6 (3 in 7), RunnerGame on 0 or 4 (2 in 7), and MatchTheAnimal and
		// SoundGame on one value each.
		int randomScene = Random.Range(0, 7);
		// Set before the load; the static flag survives the scene change, and nothing in this
		// component sets it back to false.
		b_loadMini = true;
		//Play the corresponding minigame
		if(randomScene == 0)
        {
			Application.LoadLevel("RunnerGame");
		}
		if(randomScene == 1)
        {
			Application.LoadLevel("MatchTheAnimal");
		}
		if(randomScene == 2)
        {
			Application.LoadLevel("MemoryGame");
		}
		if(randomScene == 3)
        {
			Application.LoadLevel("MemoryGame");
		}
		if(randomScene == 4)
        {
			Application.LoadLevel("RunnerGame");
		}
		if(randomScene == 5)
        {
			Application.LoadLevel("SoundGame");
		}
		if(randomScene == 6)
        {
			Application.LoadLevel("MemoryGame");
		}
		// The RunnerGame load after four seconds happens only if this component still exists by
		// then, since its coroutines stop when its GameObject is destroyed.
		yield return new WaitForSeconds(4f);
		Application.LoadLevel("RunnerGame");
	}
	
	/*****************************************
	 * Change tasks after the player goes through a task
	 * @returns none
	 * **************************************/
	private void ChangeTask(int tasknumber)
	{
		// Clearing the flag first keeps UpdateTasks from acting again until UpdateAll sees the
		// next target reached.
		b_finishedLevel = false;
		i_missions = tasknumber;
		fl_timeRemainingForTask = fl_timeForEachTask;
		// Every finished task adds one year of age and 0.025 of scale, in every scene.
		UpdateAge();
		
		// The scene's objective setup spawns the new arrow and target and writes the task label
		// for the new i_missions.
		if(i_currentScene == 0)
		{
			TaskObjectiveFarm();
		}
		
		if(i_currentScene == 1)
		{
			TaskObjectiveForest();
		}
		
		if(i_currentScene == 2)
		{
			TaskObjectivePrehistoric();
		}
		
		// Refreshes the timer label at once, so it shows the full time again; this call also
		// subtracts the current frame's deltaTime.
		UpdateTime();
	}
	
	/*****************************************
	 * Updates the timer that is used 
	 * for certain levels and is counted down
	 * @returns none
	 * **************************************/
	private void UpdateTime()
	{
		// The countdown starts again at fl_timeForEachTask with each mission, drops by the frame
		// time on every Update and stops at zero. It is shown rounded to whole seconds.
		fl_timeRemainingForTask -= Time.deltaTime;
		if(fl_timeRemainingForTask < 0){fl_timeRemainingForTask = 0;}
		// The prefix is plain text, not looked up through Language.Get, so it reads the same in
		// every language; 119.6 seconds shows as 120.
		g_timerLabel.text = "Time Left: " + fl_timeRemainingForTask.ToString("f0");
	}

	/*****************************************
	 * Updates the task label for each scene,
	 * that is in respect to what mission it is 
	 * on
	 * **************************************/
	private void TaskLabelFarm()
	{
		// Maps the Farm mission number to a localized text key, with Arabic passed through
		// ArabicFixer.Fix. Missions 1 to 26 have text, and any other number leaves the label
		// unchanged. Several missions share a key: 4, 8 and 26 use MISSION68, and 13, 16 and 21
		// use MISSION73.
		if(i_missions == 1)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION62"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION62");
			}
		}
		if(i_missions == 2)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION8"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION8");
			}
		}
		
		if(i_missions == 3)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION48"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION48");
			}
		}
		
		if(i_missions == 4)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION68"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION68");
			}
		}
		if(i_missions == 5)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION32"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION32");
			}
		}
		
		if(i_missions == 6)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION72"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION72");
			}
		}
		
		if(i_missions == 7)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION10"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION10");
			}
		}
		
		if(i_missions == 8)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION68"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION68");
			}
		}
		
		if(i_missions == 9)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION14"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION14");
			}
		}
		
		if(i_missions == 10)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION11"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION11");
			}
		}
		
		if(i_missions == 11)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION67"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION67");
			}
		}
		
		if(i_missions == 12)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION12"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION12");
			}
		}
		
		if(i_missions == 13)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION73"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION73");
			}
		}
		if(i_missions == 14)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION13"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION13");
			}
		}
		
		if(i_missions == 15)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION20"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION20");
			}
		}
		
		if(i_missions == 16)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION73"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION73");
			}
		}
		
		if(i_missions == 17)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION42"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION42");
			}
		}
		if(i_missions == 18)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION63"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION63");
			}
		}
		
		if(i_missions == 19)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION15"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION15");
			}
		}
		if(i_missions == 20)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION21"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION21");
			}
		}
		
		if(i_missions == 21)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION73"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION73");
			}
		}
		
		if(i_missions == 22)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION9"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION9");
			}
		}
		
		if(i_missions == 23)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION65"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION65");
			}
		}
		if(i_missions == 24)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION66"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION66");
			}
		}
		if(i_missions == 25)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION64"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION64");
			}
		}
		if(i_missions == 26)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION68"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION68");
			}
		}
	}

	/// <summary>
	/// Same mapping for Forest, covering missions 1 to 25. Shared keys include MISSION51 for 9 and
	/// 16, MISSION7 for 8 and 17, MISSION49 for 3 and 18, MISSION53 for 11 and 22, and MISSION54
	/// for 7 and 24.
	/// </summary>
	private void TaskLabelForest()
	{
		//Tasklabel for Forest 
		if(i_missions == 1)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION52"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION52");
			}
		}
		if(i_missions == 2)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION35"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION35");
			}
		}
		
		if(i_missions == 3)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION49"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION49");
			}
		}
		if(i_missions == 4)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION30"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION30");
			}
		}
		
		if(i_missions == 5)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION55"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION55");
			}
		}
		
		if(i_missions == 6)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION23"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION23");
			}
		}
		
		if(i_missions == 7)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION54"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION54");
			}
		}
		if(i_missions == 8)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION7"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION7");
			}
		}
		if(i_missions == 9)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION51"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION51");
			}
		}
		if(i_missions == 10)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION24"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION24");
			}
		}
		
		if(i_missions == 11)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION53"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION53");
			}
		}
		
		if(i_missions == 12)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION29"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION29");
			}
		}
		if(i_missions == 13)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION22"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION22");
			}
		}
		
		if(i_missions == 14)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION61"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION61");
			}
		}	
		if(i_missions == 15)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION31"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION31");
			}
		}
		
		if(i_missions == 16)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION51"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION51");
			}
		}
		
		if(i_missions == 17)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION7"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION7");
			}
		}
		
		if(i_missions == 18)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION49"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION49");
			}
		}
		if(i_missions == 19)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION33"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION33");
			}
		}
		
		if(i_missions == 20)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION50"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION50");
			}
		}
		
		if(i_missions == 21)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION28"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION28");
			}
		}
		
		if(i_missions == 22)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION53"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION53");
			}
		}
		if(i_missions == 23)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION25"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION25");
			}
		}
		
		if(i_missions == 24)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION54"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION54");
			}
		}
		
		if(i_missions == 25)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION47"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION47");
			}
		}
	}

	/// <summary>
	/// Same mapping for Prehistoric, covering missions 1 to 21. MISSION76 serves both 7 and 13, and
	/// MISSION80 serves both 9 and 19.
	/// </summary>
	private void TaskLabelPrehistoric()
	{
		//Tasklabel for Dinosaur
		if(i_missions == 1)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION74"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION74");
			}
		}
		if(i_missions == 2)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION36"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION36");
			}
		}
		
		if(i_missions == 3)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION81"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION81");
			}
		}
		if(i_missions == 4)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION37"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION37");
			}
		}
		
		if(i_missions == 5)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION77"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION77");
			}
		}
		
		if(i_missions == 6)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION38"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION38");
			}
		}
		
		if(i_missions == 7)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION76"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION76");
			}
		}
		
		if(i_missions == 8)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION39"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION39");
			}
		}
		
		if(i_missions == 9)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION80"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION80");
			}
		}
		
		if(i_missions == 10)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION40"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION40");
			}
		}
		
		if(i_missions == 11)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION75"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION75");
			}
		}
		
		if(i_missions == 12)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION41"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION41");
			}
		}
		if(i_missions == 13)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION76"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION76");
			}
		}
		
		if(i_missions == 14)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION43"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION43");
			}
		}	
		if(i_missions == 15)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION78"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION78");
			}
		}
		
		if(i_missions == 16)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION34"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION34");
			}
		}
		
		if(i_missions == 17)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION79"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION79");
			}
		}
		
		if(i_missions == 18)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION44"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION44");
			}
		}
		if(i_missions == 19)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION80"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION80");
			}
		}
		
		if(i_missions == 20)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION45"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION45");
			}
		}
		
		if(i_missions == 21)
		{
			if(Language.CurrentLanguage() == LanguageCode.AR)
			{		
				g_taskLabel.text = ArabicSupport.ArabicFixer.Fix(Language.Get("MISSION46"));
			}
			else
			{
				g_taskLabel.text = Language.Get("MISSION46");
			}
		}
	}
}
