// The example host: it does the engine's part. It builds each scene in code, as the engine would load it
// (blank placeholders stand in for the missing art), runs frames of 0.02 seconds and passes a player's
// input to the scripts, a line each from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene of the game on demand and then drives it from text commands. The static
/// constructor maps scene names to builder methods. Main loads the first scene and feeds each input
/// line to Run until Engine.quit is set or input ends. Run turns a line into clicks, keys, gestures
/// or plain 0.02-second frames, and Show prints the object tree. Make, Label, Box, Body and
/// MainCamera assemble the objects that MainMenu, Level, Walker, Tutorial, TicTacToe and Inventory
/// lay out, and s_animals feeds both the menu carousel and every level.
/// </summary>
public static class Host
{
	// Every animal that the menu offers: its name, its diet and its level.
	static readonly string[] s_animals = ("sheep h Farm,rabbit h Farm,pig o Farm,goat h Farm,cow h Farm,horse h Farm,"
		+ "stegosaurus h Prehistoric,triceratops h Prehistoric,apatosaurus h Prehistoric,ankylosaurus h Prehistoric,"
		+ "parasaurolophus h Prehistoric,velociraptor c Prehistoric,spinosaurus c Prehistoric,carnotaurus c Prehistoric,"
		+ "tiranosaurus c Prehistoric,wolf c Forest,tiger c Forest,deer h Forest,rhino h Forest,lion c Forest,"
		+ "hippo h Forest,elephant h Forest,boar o Forest,bear o Forest").Split(',');

	public static void Main(string[] args)
	{
		// With no argument the game opens on the menu; "Farm", for example, builds that level
		// straight away.
		Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Engine.LoadScene looks the name up among the builders that the static constructor
	/// registered.
	/// </summary>
	public static void Start(string scene) { Engine.LoadScene(scene); }

	static Host()
	{
		// These run before Main's first line, so every builder name is known before the first
		// scene loads.
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Loading"] = () => Make("Loading").AddComponent<LoadingController>();
		// The number passed to Level is that level's mission count: 25 for Farm, 24 for Forest and
		// 19 for Prehistoric.
		Engine.scenes["Farm"] = () => Level(25);
		Engine.scenes["Forest"] = () => Level(24);
		Engine.scenes["Prehistoric"] = () => Level(19);
		Engine.scenes["Tutorial"] = Tutorial;
		Engine.scenes["TicTacToe"] = TicTacToe;
		Engine.scenes["Inventory"] = Inventory;
	}

	// One input line: frames N, send OBJECT METHOD, click OBJECT, key KEY, drag X Y [N], pinch D [N], show.
	public static void Run(string line)
	{
		// Extra spaces are dropped, so "  frames   3" still splits into two words.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// A blank line gives no words and lands on the empty case.
			switch (w.Length > 0 ? w[0] : "")
			{
				case "frames": Frames(int.Parse(w[1])); break;
				// SendMessage needs a receiver here, so a method name that no script has raises an
				// error that the catch below does not cover.
				case "send": Find(w[1]).SendMessage(w[2]); Frames(1); break;
				case "click":
					GameObject touched = Find(w[1]);
					// Only objects given a box by the builders can really be clicked: in the menu
					// that is ProfileButton, and in TicTacToe it is any square.
					BoxCollider box = touched.GetComponent<BoxCollider>();
					// A touch reaches only an object whose collider is on.
					UICamera.lastHit = new RaycastHit { collider = box != null && box.enabled ? box : null };
					Engine.PressMouse(0);
					// If the collider is missing or off, the mouse press still counts, but no
					// OnClick is sent.
					if (UICamera.lastHit.collider != null) touched.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
					Frames(1);
					break;
				// A key name that is not a KeyCode member raises ArgumentException, which is
				// reported as an unreadable line.
				case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Frames(1); break;
				// For example, "drag 200 0 3" holds a total move of (200, 0) for three frames. The
				// x of 200 is past the 150 that Controls.OnDrag needs before it turns the animal.
				case "drag": Gesture("OnDrag", new DragGesture { TotalMove = new Vector2(float.Parse(w[1]), float.Parse(w[2])) }, w.Length > 3 ? int.Parse(w[3]) : 1); break;
				case "pinch": Gesture("OnPinch", new PinchGesture { Delta = float.Parse(w[1]) }, w.Length > 2 ? int.Parse(w[2]) : 1); break;
				case "show": Show(); break;
				case "": break;
				// Any word that is not a known command prints this usage line and does nothing
				// else.
				default: Console.WriteLine("lines: frames N, send OBJECT METHOD, click OBJECT, key Escape, drag X Y [N], pinch D [N], show"); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is KeyNotFoundException)
		{
			Console.WriteLine("can't read \"" + line + "\": " + e.Message);
		}
	}

	static void Frames(int count)
	{
		// Once a script sets Engine.quit, the remaining frames are skipped.
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Step(0.02f);
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		// Throwing KeyNotFoundException lets Run report the line instead of the program stopping
		// on a null.
		if (g == null) throw new KeyNotFoundException("nothing called " + name + " is shown");
		return g;
	}

	// A gesture held for some frames reaches every script that listens for it.
	static void Gesture(string message, object gesture, int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			// The same gesture instance goes out every frame, so a drag keeps one unchanging
			// TotalMove for its whole length and does not grow.
			foreach (GameObject g in Object.FindObjectsOfType<GameObject>()) g.SendMessage(message, gesture, SendMessageOptions.DontRequireReceiver);
			Frames(1);
		}
	}

	// The loaded level and its active objects, with what they show.
	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName);
		// Only root objects start a tree here, so each object is printed once, under its parent.
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>()) if (g.transform.parent == null) Show(g.transform, "");
	}

	static void Show(Transform t, string indent)
	{
		GameObject g = t.gameObject;
		string text = indent + g.name + " at " + t.position;
		// Only the x scale is printed. For example, 1.23456 prints as 1.235 and 1.5 prints as 1.5.
		if (t.localScale != Vector3.one) text += " scale " + t.localScale.x.ToString("0.###");
		UILabel label = g.GetComponent<UILabel>();
		if (label != null) text += " \"" + label.text + "\"";
		UISprite sprite = g.GetComponent<UISprite>();
		// Any colour other than pure red or pure green is printed as white.
		if (sprite != null) text += " sprite " + sprite.spriteName + " " + (sprite.color == Color.red ? "red" : sprite.color == Color.green ? "green" : "white");
		EnergyBar bar = g.GetComponent<EnergyBar>();
		if (bar != null) text += " value " + bar.valueCurrent;
		Animation animation = g.GetComponent<Animation>();
		// An object with no Animation gets an empty array, so the loop runs zero times.
		foreach (AnimationState state in animation != null ? animation.Cast<AnimationState>() : new AnimationState[0])
			if (animation.IsPlaying(state.name)) text += " playing " + state.name;
		Console.WriteLine(text);
		// Inactive children, and everything below them, are left out of the listing.
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), indent + "  ");
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		// The position is set before the parent, so x, y and z are world coordinates, which Unity
		// keeps when the parent is assigned.
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		// Activation comes last, so an inactive object is fully placed and parented before it is
		// switched off.
		g.SetActive(active);
		return g;
	}

	static UILabel Label(string name, string text, GameObject parent = null, bool active = true)
	{
		UILabel label = Make(name, 0, 0, 0, parent, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static BoxCollider Box(GameObject g, string tag, bool trigger, float sx = 1, float sy = 1, float sz = 1)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		// Box also sets the object's tag, so it overwrites any tag the object had before.
		g.tag = tag;
		return box;
	}

	// An animal's body: a box, a rigidbody and its animations.
	static GameObject Body(GameObject g, string tag)
	{
		Box(g, tag, false);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Animation>();
		return g;
	}

	static GameObject MainCamera(float x, float y, float z)
	{
		GameObject camera = Make("Main Camera", x, y, z);
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		return camera;
	}

	/// <summary>
	/// This turns "sheep" into "Sheep", the child name that Controls.Awake looks up under Animals
	/// from the menu's pick. An empty name would throw, but every entry in s_animals has one.
	/// </summary>
	static string Capitalised(string name) { return char.ToUpper(name[0]) + name.Substring(1); }

	static void MainMenu()
	{
		MenuController menu = Make("Menu").AddComponent<MenuController>();
		MainCamera(0, 0, -10);
		menu.secondCamera = Make("Second Camera").AddComponent<Camera>();
		menu.pickAnimalButton = Make("PickAnimal");
		menu.tutorialButton = Make("Tutorial");
		menu.g_LeaderBoard = Make("LeaderBoard");
		menu.g_LanguageButton = Make("LanguageButton");
		menu.g_ProfileButton = Make("ProfileButton");
		Box(menu.g_ProfileButton, "Untagged", false);
		// The order Farm, Forest, Prehistoric matches the index order that LoadingController uses
		// with i_levelPicked.
		menu.g_Levels = new[] { Make("Farm"), Make("Forest"), Make("Prehistoric") };
		menu.g_LanguagePopUp = Make("LanguagePopUp", active: false);
		menu.g_Profile = Make("Profile", active: false);
		menu.ui_currentFarmAnimal = Label("FarmAnimal", "", menu.g_Profile);
		menu.ui_currentForestAnimal = Label("ForestAnimal", "", menu.g_Profile);
		menu.ui_currentDinoAnimal = Label("DinoAnimal", "", menu.g_Profile);
		menu.g_Left = Make("Left", active: false);
		menu.g_Right = Make("Right", active: false);
		menu.closeButtonPickAnimal = Make("ClosePickingAnimal", active: false);
		menu.buyAnimalButton = Make("Buy");
		menu.selectAnimalButton = Make("Select", active: false);
		menu.animalCategoryLabel = Label("AnimalCategory", "", null, false);
		menu.debugger = Label("Debugger", "");
		// The carousel is a prefab: a row of the menu's animals, one slot of 4 apart, centred on the origin.
		GameObject carousel = (GameObject)Resources.Load("AllAnimals");
		carousel.AddComponent<UICenterOnChild>();
		for (int i = 0; i < s_animals.Length; i++)
		{
			string[] animal = s_animals[i].Split(' ');
			// Slot i sits at x = 4 * i, so the slots run from x 0 for sheep to x 92 for bear. Each
			// slot records its level name.
			Make(animal[0], 4 * i, 0, 0, carousel).AddComponent<MainMenuAnimals>().s_animalScene = animal[2];
		}
		menu.all_Animals = carousel;
		Label("ArabicTitle", "").gameObject.AddComponent<Fix3dTextCS>().text = "العب 3 مستويات";
	}

	// A level: the HUD, the camera, Controls with a target for each mission, every animal under Animals,
	// food, water, a chest, a stop marker, a stop collider, a tree, walls, and two walkers on their paths.
	static void Level(int missions)
	{
		GameObject controlsObject = Make("Controls");
		Controls controls = controlsObject.AddComponent<Controls>();
		controlsObject.AddComponent<AudioSource>();
		controls.audio_Walk = new AudioClip("walk", 1f);
		controls.audio_Eating = new AudioClip("eating", 1f);
		controls.audio_Beep = new AudioClip("beep", 0.2f);
		// Mission i's target sits at z = 30 * i and starts inactive. For Farm the last target is
		// at z 750.
		for (int i = 1; i <= missions; i++)
		{
			GameObject target = Make("Target" + i, 0, 0, 30 * i, active: false);
			controls.list_currentAnimals.Add(target);
		}
		Make("HungerBar").AddComponent<EnergyBar>().valueCurrent = 100;
		Make("ThirstBar").AddComponent<EnergyBar>().valueCurrent = 75;
		foreach (string name in new[] { "AgeLabel", "TimeLabel", "TaskLabel", "DistanceLabel" }) Label(name, "");
		GameObject camera = MainCamera(0, 5, -10);
		camera.AddComponent<SmoothFollow>();
		// The tag "MainCamera" is passed again because Box overwrites tags, and Camera.main must
		// still find this camera.
		Box(camera, "MainCamera", false);
		GameObject animals = Make("Animals");
		foreach (string entry in s_animals)
		{
			string[] animal = entry.Split(' ');
			GameObject g = Body(Make(Capitalised(animal[0]), 0, 0, 0, animals, false), "animal");
			AnimalChosen chosen = g.AddComponent<AnimalChosen>();
			chosen.s_animationOnIdle = "idle";
			chosen.s_animationWalk = "walk";
			chosen.s_animalType = animal[1];
			g.AddComponent<AnimalAttributes>();
		}
		Box(Make("Fruit", 10, 0, 0), "fruit", true, 2, 2, 2).gameObject.AddComponent<FoodAttributes>().hungerIncreaseAmount = 20;
		Box(Make("Meat", -10, 0, 10), "meat", true, 2, 2, 2).gameObject.AddComponent<FoodAttributes>().hungerIncreaseAmount = 20;
		Box(Make("Water", 0, 0, -15), "water", true, 6, 2, 6);
		Box(Make("Chest", 10, 0, 10), "chest", true, 2, 2, 2);
		Box(Make("StopMarker", -10, 0, 0), "Untagged", true, 2, 2, 2).gameObject.AddComponent<StopAnimal>();
		Box(Make("StopCollider", -25, 0, 0), "stopcollider", false, 2, 4, 10);
		Box(Make("Tree", 0, 0, 5), "Untagged", true, 2, 20, 2);
		Box(Make("Wall", 0, 0, -60), "Untagged", false, 120, 10, 1);
		// The far wall stands 30 past the last target: for Farm that is z 30 * 25 + 30 = 780. The
		// side walls span z -100 to 900 and cover every level.
		Box(Make("Wall", 0, 0, 30 * missions + 30), "Untagged", false, 120, 10, 1);
		Box(Make("Wall", -60, 0, 400), "Untagged", false, 1, 10, 1000);
		Box(Make("Wall", 60, 0, 400), "Untagged", false, 1, 10, 1000);
		GameObject waypoints = Make("Waypoints");
		Walker<Waypoint>("Chicken", 40, waypoints);
		Walker<Waypoint2>("Duck", -40, waypoints);
	}

	// A walker at x with three points round it, under Waypoints/NAME as NAME1 to NAME3.
	static void Walker<T>(string name, float x, GameObject waypoints) where T : MonoBehaviour, new()
	{
		GameObject path = Make(name, x, 0, 0, waypoints);
		// The points are NAME1 at (x, 8), NAME2 at (x + 8, 8) and NAME3 at (x, 0) in x and z.
		// NAME2 is the corner.
		for (int i = 1; i <= 3; i++) Box(Make(name + i, x + (i == 2 ? 8 : 0), 0, i == 3 ? 0 : 8, path), "waypoint", true);
		// The walking body is a root object that shares NAME with its path object under Waypoints.
		GameObject walker = Body(Make(name, x - 2, 0, -2), "Untagged");
		AnimalAnimations animations = walker.AddComponent<AnimalAnimations>();
		animations.animationPlayOnStop = "idle";
		animations.animationPlayOnWalk = "walk";
		walker.AddComponent<T>();
	}

	static void Tutorial()
	{
		TutorialController tutorial = Make("TutorialController").AddComponent<TutorialController>();
		tutorial.g_HandObject = Make("Hand");
		tutorial.g_HandObject.AddComponent<UISprite>();
		tutorial.myAtlases = new[] { Make("GameAtlas").AddComponent<UIAtlas>(), Make("HandAtlas").AddComponent<UIAtlas>() };
		tutorial.ui_task = Label("TaskLabel", "Turn the camera By Swiping Left and Right!");
		GameObject elephant = Body(Make("Elephant"), "animal");
		GameObject camera = MainCamera(0, 5, -10);
		// The camera follows the elephant, and TutorialController is given the same camera.
		camera.AddComponent<SmoothFollow1>().target = elephant.transform;
		camera.AddComponent<Rigidbody>();
		tutorial.cameraToFollow = camera;
		Box(Make("StopMarker", 0, 0, 10), "Untagged", true, 4, 4, 1).gameObject.AddComponent<StopAnimal>();
	}

	static void TicTacToe()
	{
		TicTacToeController game = Make("TicTacToe").AddComponent<TicTacToeController>();
		for (int i = 0; i < 9; i++)
		{
			// Square i sits in column i % 3 and row -(i / 3). For example, square 5 is at (2, -1).
			GameObject square = Make(i.ToString(), i % 3, -(i / 3), 0);
			square.AddComponent<UISprite>().spriteName = "square";
			Box(square, "Untagged", false);
			game.list_blocks.Add(square);
			// Each square's false entry sits at the same index as the square itself in
			// list_blocks.
			game.list_boolBlocks.Add(false);
		}
	}

	// A database of items, a hero with equipment and attachment points who equips items 0, 1 and an unknown
	// 9 at start, a button that equips a random item, and the equipment and storage slots.
	static void Inventory()
	{
		InvDatabase database = Make("Database").AddComponent<InvDatabase>();
		foreach (string entry in "Sword Weapon,Shield Shield,Helmet Head,Axe Weapon".Split(','))
		{
			string[] item = entry.Split(' ');
			// The IDs follow this order: 0 Sword, 1 Shield, 2 Helmet, 3 Axe. With one database
			// holding four items, FindByID(9) returns null. The model comes from the item name
			// plus "Model", such as "SwordModel".
			database.items.Add(new InvBaseItem { name = item[0], slot = (InvBaseItem.Slot)Enum.Parse(typeof(InvBaseItem.Slot), item[1]), minItemLevel = 1, maxItemLevel = 10, attachment = (GameObject)Resources.Load(item[0] + "Model") });
		}
		GameObject hero = Make("Hero");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		// There are three slots. Body has neither an attachment point nor an equipment slot, so
		// InvEquipment.Replace finds no point for that slot.
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head })
		{
			Make(slot + "Point", 0, 0, 0, hero).AddComponent<InvAttachmentPoint>().slot = slot;
			UIEquipmentSlot equipmentSlot = Make(slot + "Slot").AddComponent<UIEquipmentSlot>();
			Box(equipmentSlot.gameObject, "Untagged", false);
			equipmentSlot.equipment = equipment;
			equipmentSlot.slot = slot;
			equipmentSlot.label = equipmentSlot.gameObject.AddComponent<UILabel>();
		}
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 1, 9 };
		GameObject button = Make("EquipRandomItem");
		Box(button, "Untagged", false);
		button.AddComponent<EquipRandomItem>().equipment = equipment;
		UIItemStorage storage = Make("Storage").AddComponent<UIItemStorage>();
		storage.maxItemCount = 4;
		// Slot indices run from 0 to 4, but with maxItemCount at 4, UIItemStorage.Replace accepts
		// only 0 to 3 and hands back any item offered for index 4.
		for (int i = 0; i < 5; i++)
		{
			UIStorageSlot storageSlot = Make("StorageSlot" + i).AddComponent<UIStorageSlot>();
			Box(storageSlot.gameObject, "Untagged", false);
			storageSlot.storage = storage;
			storageSlot.slot = i;
			storageSlot.label = storageSlot.gameObject.AddComponent<UILabel>();
		}
	}
}
