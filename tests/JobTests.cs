/*
 * Plays each job through the example host: a test starts a scene, feeds it input lines ("frames
 * n", "send Object Method", "drag dx dy frames", "click name", "key", "pinch"), then checks scene
 * objects, UI labels, PlayerPrefs and the captured console log. Start must come before Do, because
 * Do runs lines against whatever scene is loaded. PlayerPrefs and MenuController's statics persist
 * across Start calls within one test, so later steps see what earlier ones saved. Speeds and
 * positions follow the rates shown in RuleTests, such as 0.5 units a frame for a 1000-pixel drag
 * at full needs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of shared/JOBS.md, played through the example host's scenes and input lines.
public class JobTests : Play
{
	/// <summary>
	/// Looked up on every use, so it reads the menu of the scene loaded at that moment; with no
	/// "Menu" object the GetComponent call throws.
	/// </summary>
	static MenuController Menu { get { return Find("Menu").GetComponent<MenuController>(); } }

	[Fact]
	public void MenuStartShowsTheSavedAnimalsOwnsTheStartersAndSetsUpTheServices()
	{
		// Only the forest choice is preset, so the farm and dino labels show their starting
		// animals.
		PlayerPrefs.SetString("Forest", "bear");
		Start("MainMenu", "frames 20");
		Assert.Equal("Current Farm Animal: Sheep", Menu.ui_currentFarmAnimal.text);
		Assert.Equal("Current Forest Animal: Bear", Menu.ui_currentForestAnimal.text);
		Assert.Equal("Current Dino Animal: Stegosaurus", Menu.ui_currentDinoAnimal.text);
		// Select takes GetInt(string) as a method group; the four starters read 1 and the rabbit
		// 0, so the elephant stays owned even though the bear is the forest pick.
		Assert.Equal(new[] { 1, 1, 1, 1, 0 }, new[] { "sheep", "elephant", "bear", "stegosaurus", "rabbit" }.Select(PlayerPrefs.GetInt));
		// Only the end of the notification tag is matched, because its delay in seconds depends on
		// the hour of the run.
		Assert.Contains("] We miss you: ", Log);
		Assert.Contains("[analytics] tracking started", Log);
		Assert.Contains("[store] set up", Log);
		// The carousel and Buy button exist only once the picker is opened.
		Assert.False(Shown("AllAnimals(Clone)"));
		Assert.False(Shown("Buy"));
	}

	[Fact]
	public void AnimalPickerShowsTheCentredAnimalsCategoryAndButtons()
	{
		Start("MainMenu", "frames 20", "send Menu PickAnimal");
		Assert.True(Shown("AllAnimals(Clone)") && Shown("Left") && Shown("Right") && Shown("Select"));
		Assert.Equal("Farm Animal", Text("AnimalCategory"));
		Do("send Menu ScrollArrowRight", "frames 30");
		// One right scroll centres the rabbit at x 0, to two decimals; the 30 frames let the
		// scroll settle.
		Assert.Equal(0f, Find("rabbit").transform.position.x, 2);
		// The rabbit is not owned, so Buy takes Select's place.
		Assert.True(Shown("Buy"));
		Assert.False(Shown("Select"));
		Do("send Menu ScrollArrowLeft", "frames 30");
		Assert.Equal(0f, Find("sheep").transform.position.x, 2);
		Assert.True(Shown("Select"));
		Do("send Menu ClosePickingAnimalScreen");
		// Closing removes the carousel, category and arrows and brings back the menu buttons.
		Assert.False(Shown("AllAnimals(Clone)") || Shown("AnimalCategory") || Shown("Left"));
		Assert.True(Shown("PickAnimal") && Shown("Farm"));
		// PickAnimal is sent before the 20 start-up frames here, and the picker still opens.
		Start("MainMenu", "send Menu PickAnimal", "frames 20");
		Assert.True(Shown("AllAnimals(Clone)") && Shown("Left") && Shown("Select"));
	}

	[Fact]
	public void UnownedAnimalIsOfferedToTheStoreAndAnOwnedOneIsSelected()
	{
		Start("MainMenu", "frames 20", "send Menu PickAnimal", "send Menu ScrollArrowRight", "frames 30", "send Menu BuyOrSelectAnimal");
		// The purchase line is matched by its start and its ".rabbit asked: not paid" end; the
		// text between is not checked.
		Assert.Contains(Log.Split('\n'), line => line.StartsWith("[store] purchase of ") && line.TrimEnd().EndsWith(".rabbit asked: not paid"));
		// A failed purchase keeps the menu, leaves the rabbit unowned and keeps the farm pick.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("rabbit"));
		Assert.Equal("sheep", PlayerPrefs.GetString("Farm"));
		// Twenty-two more scrolls from the rabbit reach the bear, an owned animal.
		for (int i = 0; i < 22; i++) Do("send Menu ScrollArrowRight", "frames 30");
		Do("send Menu BuyOrSelectAnimal");
		Assert.Equal("bear", PlayerPrefs.GetString("Forest"));
		// Index 1 of s_animalPicked holds the forest pick, capitalised.
		Assert.Equal("Bear", MenuController.s_animalPicked[1]);
		// The level change shows only after one more frame.
		Do("frames 1");
		Assert.Equal("Forest", Application.loadedLevelName);
	}

	[Fact]
	public void ProfileOpensWithTheCurrentChoicesAndCloses()
	{
		Start("MainMenu", "frames 20", "send Menu ProfileButton");
		// With fresh prefs the forest pick is the elephant.
		Assert.Equal("Current Forest Animal: Elephant", Text("ForestAnimal"));
		Assert.False(Shown("Farm") || Shown("PickAnimal"));
		// A second ProfileButton closes the profile.
		Do("send Menu ProfileButton");
		Assert.False(Shown("Profile"));
		Assert.True(Shown("Farm") && Shown("PickAnimal"));
	}

	[Fact]
	public void EachLanguageButtonSwitchesTheLanguageAndClosesThePopup()
	{
		// buttons and codes are parallel: buttons[i] must switch to codes[i].
		string[] buttons = { "Arabic", "English", "TraditionalChinese", "SimplifiedChinese", "Dutch", "French", "German",
			"Indonesia", "Italy", "Japan", "Portuguese", "Russia", "Spain" };
		LanguageCode[] codes = { LanguageCode.AR, LanguageCode.EN, LanguageCode.CO, LanguageCode.CS, LanguageCode.NL, LanguageCode.FR,
			LanguageCode.DE, LanguageCode.IN, LanguageCode.IT, LanguageCode.JA, LanguageCode.PT, LanguageCode.RU, LanguageCode.SN };
		Start("MainMenu", "frames 20");
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each round reopens the popup, since choosing a language closes it.
			Do("send Menu OpenLanguageSettings");
			Assert.True(Shown("LanguagePopUp"));
			Assert.False(Shown("Farm"));
			Do("send Menu " + buttons[i]);
			Assert.Equal(codes[i], Language.CurrentLanguage());
			Assert.False(Shown("LanguagePopUp"));
			Assert.True(Shown("Farm"));
		}
	}

	[Fact]
	public void LevelButtonLoadsLoadingThenTheLevelWithItsPickedAnimal()
	{
		Start("MainMenu", "frames 20", "send Menu Prehistoric");
		List<string> levels = new List<string>();
		// The level name is sampled for 10 frames; Distinct keeps first-seen order, so this checks
		// MainMenu, then Loading, then Prehistoric with no other scene.
		for (int i = 0; i < 10; i++)
		{
			Do("frames 1");
			levels.Add(Application.loadedLevelName);
		}
		Assert.Equal(new[] { "MainMenu", "Loading", "Prehistoric" }, levels.Distinct());
		Assert.Equal("Stegosaurus", Controls.use.g_selectedObject.name);
		Assert.True(Shown("Stegosaurus"));
	}

	[Fact]
	public void TutorialLeaderboardAndBackKey()
	{
		// Start reloads the menu each time; the tutorial loads with no frame wait.
		Start("MainMenu", "frames 20", "send Menu OpenTutorial");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Start("MainMenu", "frames 20", "send Menu LeaderBoard");
		Assert.Contains("[play games] sign-in asked", Log);
		Assert.Contains("[play games] leaderboards asked", Log);
		// Engine.quit records a quit request; Escape on the menu sets it.
		Assert.False(Engine.quit);
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CloudRegistrationFailureShowsAsANativeMessage()
	{
		Start("MainMenu", "frames 20", "send Menu Reg", "send Menu RgisterDevice");
		// Reg and RgisterDevice each show one failure dialog, hence two lines.
		Assert.Equal(2, Log.Split('\n').Count(l => l.StartsWith("[dialog] Reg Failed: GCM Registration failed :(")));
	}

	[Fact]
	public void ArabicTitleIsShapedAtStart()
	{
		Start("MainMenu", "frames 1");
		// The title is already shaped after the first frame.
		Assert.Equal("ﺕﺎﻳﻮﺘﺴﻣ ٣ ﺐﻌﻟﺍ", Text("ArabicTitle"));
	}

	[Fact]
	public void LevelStartsWithTheFirstMissionItsArrowAndTheNeeds()
	{
		PlayFromMenu("Farm");
		Assert.True(Shown("Sheep"));
		Assert.False(Shown("Cow"));
		// With no saved level the farm starts at the mission labelled here, with the arrow,
		// distance and timer set from it.
		Assert.Equal("Mission 62", Text("TaskLabel"));
		Assert.Equal("Age: 0", Text("AgeLabel"));
		Assert.Equal("Distance to target: 30", Text("DistanceLabel"));
		Assert.Equal("Time Left: 120", Text("TimeLabel"));
		// The arrow floats 3 units above the target at z 30, matching the distance label.
		Assert.Equal(new Vector3(0, 3, 30), Find("Arrow(Clone)").transform.position);
		Assert.Equal(99, Find("HungerBar").GetComponent<EnergyBar>().valueCurrent);
		Assert.Equal(74, Find("ThirstBar").GetComponent<EnergyBar>().valueCurrent);
	}

	[Fact]
	public void DragsTurnAndWalkTheAnimalUntilAStopColliderIsClose()
	{
		PlayFromMenu("Farm");
		Do("drag 0 -1000 4");
		// A downward drag walks backward: 4 frames at 0.5 units give z -2.
		Assert.Equal(-2f, Player.position.z, 1);
		// Walking forward 4 frames returns to z 0; a 450-pixel drag over 20 frames turns 90
		// degrees, and the camera turns with the animal.
		Do("drag 0 1000 4", "drag 450 0 20");
		Assert.Equal(90f, Player.eulerAngles.y, 0);
		Assert.Equal(90f, Camera.main.transform.eulerAngles.y, 0);
		// The same drag over 40 frames turns to -90 degrees, then 10 frames at 0.5 units give x
		// -5.
		Do("drag -450 0 40", "drag 0 1000 10");
		Assert.Equal(-5f, Player.position.x, 1);
		Assert.True(Player.animation.IsPlaying("walk"));
		Assert.Contains("[sound] walk", Log);
		Do("frames 2");
		// Two frames after the drag ends the walk animation gives way to idle.
		Assert.True(Player.animation.IsPlaying("idle"));
		Do("drag 0 1000 60");
		Assert.False(Shown("StopMarker"));
		// Sixty frames would reach x -35, but a stop collider halts the animal near x -20 and its
		// StopMarker is gone.
		Assert.InRange(Player.position.x, -20.5f, -20f);
	}

	[Fact]
	public void WaterRefillsThirstFruitFeedsTheSheepAndTheChestIsPickedUp()
	{
		PlayFromMenu("Farm");
		// The 2000 frames drain the needs before the animal backs into the water.
		Do("frames 2000", "drag 0 -1000 30");
		int thirst = Find("ThirstBar").GetComponent<EnergyBar>().valueCurrent;
		Do("frames 250");
		// Standing at the water for 250 frames adds 18 or 19 to thirst.
		Assert.InRange(Find("ThirstBar").GetComponent<EnergyBar>().valueCurrent, thirst + 18, thirst + 19);
		int hunger = Find("HungerBar").GetComponent<EnergyBar>().valueCurrent;
		// The route turns right and walks onto the fruit, which is eaten and removed.
		Do("drag 0 1000 30", "drag 450 0 20", "drag 0 1000 18");
		Assert.False(Shown("Fruit"));
		Assert.Contains("[sound] eating", Log);
		Assert.True(Find("HungerBar").GetComponent<EnergyBar>().valueCurrent > hunger);
		// Turning back and walking on picks up the chest.
		Do("drag -450 0 20", "drag 0 1000 20");
		Assert.False(Shown("Chest"));
	}

	[Fact]
	public void ReachingTheTargetSavesTheNextMissionAndGrowsTheAnimal()
	{
		PlayFromMenu("Farm");
		// Forty-two frames at 0.5 units reach z 21, 9 units short of the target at z 30, which is
		// close enough to complete it.
		Do("drag 0 1000 42");
		Assert.Equal("Mission 8", Text("TaskLabel"));
		Assert.Equal("Age: 1", Text("AgeLabel"));
		Assert.True(Find("TaskLabel").transform.localScale.x > 1 && Find("AgeLabel").transform.localScale.x > 1);
		// The next target is 30 units further, at z 60.
		Assert.Equal(new Vector3(0, 3, 60), Find("Arrow(Clone)").transform.position);
		Assert.InRange(Find("ThirstBar").GetComponent<EnergyBar>().valueCurrent, 99, 100);
		Assert.Equal(5.025f, Camera.main.GetComponent<SmoothFollow>().height, 3);
		Assert.Equal(1.025f, Player.localScale.x, 3);
		// Progress is saved under the animal's name plus "level".
		Assert.Equal(2, PlayerPrefs.GetInt("Sheeplevel"));
		// A new run loads the saved mission, age and size.
		PlayFromMenu("Farm");
		Assert.Equal("Mission 8", Text("TaskLabel"));
		Assert.Equal("Age: 1", Text("AgeLabel"));
		Assert.Equal(1.025f, Player.localScale.x, 3);
	}

	[Fact]
	public void CameraFollowsFromTwoSecondsAndRisesWhileTouchingATrigger()
	{
		PlayFromMenu("Farm");
		SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
		Do("drag 0 1000 20");
		// Twenty frames in, the camera is still at z -10; a hundred frames later it has followed
		// the animal, now at z 10, to z 0.
		Assert.Equal(-10f, follow.transform.position.z, 1);
		Do("frames 100");
		Assert.Equal(0f, follow.transform.position.z, 1);
		Do("drag 0 1000 12", "frames 30");
		// Walking 12 frames more onto a trigger raises the camera above 7.
		Assert.True(follow.height > 7);
		Do("drag 0 1000 10", "frames 400");
		// Past the trigger, height settles back to tempHeight.
		Assert.Equal(follow.tempHeight, follow.height, 1);
	}

	[Fact]
	public void WalkersGoRoundTheirPointsTheSecondOneBackward()
	{
		Start("Farm");
		// One walker of each kind is watched for 1200 frames.
		foreach (MonoBehaviour walker in new MonoBehaviour[] { Object.FindObjectsOfType<Waypoint>()[0], Object.FindObjectsOfType<Waypoint2>()[0] })
		{
			List<string> visited = new List<string>();
			float backward = 0;
			for (int frame = 0; frame < 1200; frame++)
			{
				Vector3 before = walker.transform.position;
				Do("frames 1");
				// Points are named after their walker plus an index; one is recorded when within
				// 1.2 units and not already the last entry, so lingering near a point records it
				// once.
				foreach (Transform point in Object.FindObjectsOfType<BoxCollider>().Where(b => b.tag == "waypoint").Select(b => b.transform))
					if (point.name.StartsWith(walker.name) && Vector3.Distance(point.position, walker.transform.position) < 1.2f && visited.LastOrDefault() != point.name)
						visited.Add(point.name);
				Vector3 step = walker.transform.position - before;
				// Each step is projected on the walker's facing in the xz plane: positive when it
				// moves the way it faces, negative when it backs.
				backward += step.x * walker.transform.forward.x + step.z * walker.transform.forward.z;
			}
			// Stripping the walker's name leaves the index: each must go 1, 2, 3 and back to 1.
			Assert.Equal(new[] { "1", "2", "3", "1" }, visited.Take(4).Select(n => n.Substring(walker.name.Length)));
			Assert.True(walker is Waypoint2 ? backward < 0 : backward > 0);
		}
	}

	[Fact]
	public void TutorialStepsFromSwipeToWalkThenBackToTheMenu()
	{
		Start("Tutorial", "frames 10");
		// hand2 is the swipe hint shown before the first task.
		Assert.Equal("hand2", Find("Hand").GetComponent<UISprite>().spriteName);
		Do("drag 474 0 76", "frames 50");
		Assert.Equal(0f, Find("Elephant").transform.eulerAngles.y, 0);
		Assert.Equal("GoodJob", Find("Hand").GetComponent<UISprite>().spriteName);
		Do("pinch 100 3");
		// A pinch sets the follow distance to 4.
		Assert.Equal(4f, Camera.main.GetComponent<SmoothFollow1>().distance, 2);
		Do("frames 110");
		Assert.Equal("Tilt the camera By Swiping Up and Down!", Text("TaskLabel"));
		Do("drag 0 200 5");
		// Five frames of a 200-pixel drag reach z 5, one unit a frame.
		Assert.Equal(5f, Find("Elephant").transform.position.z, 1);
		Assert.True(Find("Elephant").GetComponent<Animation>().IsPlaying("walk"));
		Do("drag 0 200 30");
		Assert.False(Shown("StopMarker"));
		// The stop collider ends the walk and turns off animal movement.
		Assert.False(TutorialController.use.b_AnimalMovement);
		Do("drag 0 200 50", "frames 70");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Quit returns to the menu without playing the tutorial.
		Start("Tutorial", "send TutorialController Quit");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EachTicTacToeClickIsMarkedRedAndAnsweredInGreen()
	{
		Start("TicTacToe");
		foreach (string square in new[] { "2", "1", "8" })
		{
			Do("click " + square);
			// Each clicked square turns red.
			Assert.Equal(Color.red, Find(square).GetComponent<UISprite>().color);
		}
		// The game answers with squares 0, 4 and 5; the comparison keeps the order in which
		// FindObjectsOfType returns them.
		Assert.Equal(new[] { "0", "4", "5" }, Object.FindObjectsOfType<UISprite>().Where(s => s.color == Color.green).Select(s => s.name));
	}

	[Fact]
	public void ItemsAreEquippedAtStartAndOnAClick()
	{
		Start("Inventory", "frames 1");
		// Item ID 9 cannot be resolved, so only a warning is logged for it.
		Assert.Contains("warning: Can't resolve the item ID of 9", Log);
		Assert.Equal("SwordModel(Clone)", Find("WeaponPoint").transform.GetChild(0).name);
		Assert.Equal("ShieldModel(Clone)", Find("ShieldPoint").transform.GetChild(0).name);
		Assert.Contains("Sword", Text("WeaponSlot"));
		// EquipItems is gone from the hero after the first frame.
		Assert.Null(Find("Hero").GetComponent<EquipItems>());
		// Random.seed is fixed at 1, so the random item is the same each run.
		Do("click EquipRandomItem");
		Assert.Contains("Helmet", Text("HeadSlot"));
		Assert.Equal("HelmetModel(Clone)", Find("HeadPoint").transform.GetChild(0).name);
	}

	[Fact]
	public void SlotClicksMoveItemsBetweenEquipmentAndStorage()
	{
		// Clicking an equipped slot picks the item up, clearing the label and its model.
		Start("Inventory", "frames 1", "click WeaponSlot", "frames 1");
		Assert.Equal("", Text("WeaponSlot"));
		Assert.Equal(0, Find("WeaponPoint").transform.childCount);
		Do("click StorageSlot1", "frames 1");
		Assert.Contains("Sword", Text("StorageSlot1"));
		// Clicking the occupied storage slot while holding the shield swaps them, leaving the
		// sword in hand to re-equip.
		Do("click ShieldSlot", "click StorageSlot1", "frames 1");
		Assert.Contains("Shield", Text("StorageSlot1"));
		Do("click WeaponSlot", "frames 1");
		Assert.Contains("Sword", Text("WeaponSlot"));
		Assert.Equal("SwordModel(Clone)", Find("WeaponPoint").transform.GetChild(0).name);
	}
}
