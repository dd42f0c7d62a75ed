using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays from a fresh install: no saved preferences, English, a fixed random seed, and the log
// of the run kept for its assertions.
public abstract class Play
{
	readonly StringWriter m_log = new StringWriter();

	protected Play()
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Language.SwitchLanguage(LanguageCode.EN);
		UnityEngine.Random.seed = 1;
		MenuController.s_animalPicked = null;
		MenuController.i_levelPicked = 0;
		Console.SetOut(m_log);
	}

	protected string Log { get { return m_log.ToString(); } }

	protected static void Start(string scene, params string[] lines)
	{
		Host.Start(scene);
		Do(lines);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static bool Shown(string name) { return Find(name) != null; }

	// The menu once it has started, then a level played from it with the animal picked for it.
	protected static void PlayFromMenu(string level)
	{
		Start("MainMenu", "frames 20", "send Menu " + level, "frames 10");
		Assert.Equal(level, Application.loadedLevelName);
	}

	protected static Transform Player { get { return Controls.use.g_selectedObject.transform; } }
}
