/*
 * Checks the rules the jobs rest on: mission wrap and mini-game points, the distance beep, speed
 * against needs, diet, reminders, rate-us odds, carousel buttons, tic-tac-toe moves, short drags,
 * storage bounds and Arabic labels. WalkTo and Count wrap the base class's input and log so each
 * test can reach a target or count log lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules that the jobs rest on, played through the example host.
public class RuleTests : Play
{
	// Walks the player's animal forward along z to the given z, 2.5 units a frame.
	static void WalkTo(float z)
	{
		// A 5000-pixel drag moves 2.5 units a frame at full needs; from z 0 to 741 that is
		// ceil(296.4) = 297 frames, ending at z 742.5.
		Do("drag 0 5000 " + (int)Math.Ceiling((z - Player.position.z) / 2.5f));
	}

	/// <summary>
	/// Counts lines containing text, not occurrences within a line.
	/// </summary>
	static int Count(string log, string text) { return log.Split('\n').Count(l => l.Contains(text)); }

	[Fact]
	public void MissionsWrapAfterEachLevelsLastOneAndMiniGamesComeAtTheirMissions()
	{
		// Each mission's target lies 30 units further on, so mission 25's is at z 750: 13 short
		// does not complete it, 9 short completes it and wraps the save to 1.
		PlayerPrefs.SetInt("Sheeplevel", 25);
		PlayFromMenu("Farm");
		WalkTo(750 - 13);
		Assert.Equal(25, PlayerPrefs.GetInt("Sheeplevel"));
		WalkTo(750 - 9);
		Assert.Equal(1, PlayerPrefs.GetInt("Sheeplevel"));
		Assert.Equal("Mission 62", Text("TaskLabel"));
		// This log line is counted as the sign that a mini-game was asked for.
		Assert.Contains("is not in this project", Log);
		// The forest wraps after mission 24 and the prehistoric level after 19.
		PlayerPrefs.SetInt("Elephantlevel", 24);
		PlayFromMenu("Forest");
		WalkTo(720 - 9);
		Assert.Equal(1, PlayerPrefs.GetInt("Elephantlevel"));
		Assert.Equal("Mission 52", Text("TaskLabel"));
		PlayerPrefs.SetInt("Stegosauruslevel", 19);
		PlayFromMenu("Prehistoric");
		WalkTo(570 - 14);
		Assert.Equal(1, PlayerPrefs.GetInt("Stegosauruslevel"));
		Assert.Equal("Mission 74", Text("TaskLabel"));
		// Finishing mission 4 asks for a mini-game once; finishing 5 asks for none.
		foreach (int mission in new[] { 4, 5 })
		{
			PlayerPrefs.SetInt("Sheeplevel", mission);
			PlayFromMenu("Farm");
			int before = Count(Log, "is not in this project");
			WalkTo(30 * mission - 9);
			Assert.Equal(mission + 1, PlayerPrefs.GetInt("Sheeplevel"));
			Assert.Equal(mission == 4 ? 1 : 0, Count(Log, "is not in this project") - before);
		}
	}

	[Fact]
	public void DistanceLabelAndBeepRateFollowTheTarget()
	{
		PlayFromMenu("Farm");
		int before = Count(Log, "[sound] beep");
		Do("frames 150");
		int far = Count(Log, "[sound] beep") - before;
		Do("drag 0 1000 20");
		// Twenty frames at 0.5 units leave 20 units to the target, and the beep count over 150
		// frames rises.
		Assert.Equal("Distance to target: 20", Text("DistanceLabel"));
		before = Count(Log, "[sound] beep");
		Do("frames 150");
		Assert.True(Count(Log, "[sound] beep") - before > far);
	}

	[Fact]
	public void SpeedFollowsTheAverageOfHungerAndThirst()
	{
		PlayFromMenu("Farm");
		float[] steps = new float[4];
		foreach (int i in new[] { 0, 1, 2, 3 })
		{
			// Frame counts add up: the samples come at 0, 3000, 8000 and 13000 frames, each
			// followed by a one-frame drag, and as needs drain the step falls by 0.125 each time.
			Do("frames " + new[] { 0, 3000, 5000, 5000 }[i]);
			float z = Player.position.z;
			Do("drag 0 1000 1");
			steps[i] = Player.position.z - z;
		}
		Assert.Equal(new[] { 0.5f, 0.375f, 0.25f, 0.125f }, steps.Select(s => (float)Math.Round(s, 3)));
	}

	[Fact]
	public void HerbivoresEatFruitCarnivoresMeatAndOmnivoresBoth()
	{
		foreach (string animal in new[] { "sheep Farm", "wolf Forest", "bear Forest" })
		{
			// Presetting the scene's pref picks the animal; all three walk the same route past the
			// fruit and meat.
			PlayerPrefs.SetString(animal.Split(' ')[1], animal.Split(' ')[0]);
			PlayFromMenu(animal.Split(' ')[1]);
			Do("drag 450 0 20", "drag 0 1000 20", "drag -450 0 20", "drag 0 1000 20", "drag -450 0 20", "drag 0 1000 40");
			Assert.Equal(animal.StartsWith("wolf"), Shown("Fruit"));
			Assert.Equal(animal.StartsWith("sheep"), Shown("Meat"));
		}
	}

	[Fact]
	public void ReminderIsScheduledOncePerDayForTheNextSixPm()
	{
		int hour = DateTime.Now.Hour;
		// At hour 20 the next six pm is 24 - 2 = 22 hours ahead, 79200 s; at 9 it is 9 hours; at
		// exactly 18 the formula gives 24.
		int hours = hour >= 18 ? 24 - (hour - 18) : 18 - hour;
		Start("MainMenu", "frames 1");
		Assert.Contains("[notification in " + hours * 3600 + " s] We miss you: ", Log);
		Start("MainMenu", "frames 1");
		// Prefs persist across the second Start, so no second reminder is scheduled that day.
		Assert.Equal(1, Count(Log, "We miss you"));
	}

	[Fact]
	public void RateUsPromptShowsOnAboutOneStartInTen()
	{
		for (int i = 0; i < 40; i++) Start("MainMenu", "frames 8");
		// The seed is set once, so the 40 starts draw one repeatable sequence.
		Assert.InRange(Count(Log, "[rate us] Rate Us: "), 1, 9);
	}

	[Fact]
	public void CarouselShowsEachAnimalsCategoryAndBuyOrSelectByOwnership()
	{
		string[] owned = { "sheep", "elephant", "bear", "stegosaurus" };
		Start("MainMenu", "frames 20", "send Menu PickAnimal");
		Transform carousel = Find("AllAnimals(Clone)").transform;
		for (int i = 0; i < carousel.childCount; i++)
		{
			if (i > 0) Do("send Menu ScrollArrowRight", "frames 30");
			GameObject animal = carousel.GetChild(i).gameObject;
			// The category label is the animal's s_animalScene plus " Animal".
			Assert.Equal(animal.GetComponent<MainMenuAnimals>().s_animalScene + " Animal", Text("AnimalCategory"));
			Assert.Equal(owned.Contains(animal.name), Shown("Select"));
			Assert.Equal(!owned.Contains(animal.name), Shown("Buy"));
		}
	}

	[Fact]
	public void TicTacToeFollowsItsPlansThenCompletesBlocksOrTakesTheFirstFreeSquare()
	{
		// Each game lists its clicks before the colon and the green answers after it; "4 1:0 7"
		// clicks 4 and 1 and expects 0 and 7, sorted before the order-sensitive comparison.
		foreach (string game in new[] { "4 1:0 7", "0 8 2:4 5 3", "4 8 3:0 5 1", "1 2:4 0" })
		{
			Start("TicTacToe");
			foreach (string square in game.Split(':')[0].Split(' ')) Do("click " + square);
			Assert.Equal(game.Split(':')[1].Split(' ').OrderBy(s => s), Object.FindObjectsOfType<UISprite>().Where(s => s.color == Color.green).Select(s => s.name));
		}
	}

	[Fact]
	public void ShortDragsNeitherTurnNorWalk()
	{
		PlayFromMenu("Farm");
		// Drags of 150 pixels move and turn nothing.
		Do("drag 150 -150 20");
		Assert.Equal(Vector3.zero, Player.position);
		Assert.Equal(0f, Player.eulerAngles.y);
	}

	[Fact]
	public void StorageSlotOutsideTheStorageHandsTheItemBack()
	{
		// StorageSlot4 refuses the held sword, so it is still held when StorageSlot0 is clicked.
		Start("Inventory", "frames 1", "click WeaponSlot", "click StorageSlot4", "click StorageSlot0", "frames 1");
		Assert.Equal("", Text("StorageSlot4"));
		Assert.Contains("Sword", Text("StorageSlot0"));
	}

	[Fact]
	public void LevelLabelsReadShapedArabicAfterArabicIsChosen()
	{
		Start("MainMenu", "frames 20", "send Menu OpenLanguageSettings", "send Menu Arabic", "send Menu Farm", "frames 10");
		// The expected texts are compared exactly as shaped strings.
		Assert.Equal("٦٢ ﺔﻤﻬﻤﻟﺍ", Text("TaskLabel"));
		Assert.Equal("ﺮﻤﻌﻟﺍ: 0", Text("AgeLabel"));
		Assert.Equal("ﻑﺪﻬﻟﺍ ﻰﻟﺇ ﺔﻓﺎﺴﻤﻟﺍ: 30", Text("DistanceLabel"));
	}
}
