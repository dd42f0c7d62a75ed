// Stand-in for Unity's engine (UnityEngine): time, randomness, the log, levels, saved preferences, input,
// animation, sound, resources and the Android bridge types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 0.02f;
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();
		public static int seed { set { s_random = new System.Random(value); } }
		// The upper bound is left out.
		public static int Range(int min, int max) { return max > min ? s_random.Next(min, max) : min; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// The level is loaded after the frame.
		public static void LoadLevel(string name) { Engine.s_levelRequest = name; }
		public static void Quit() { Engine.quit = true; }
	}

	// Kept in a file beside the program, so that a later run sees what an earlier one saved.
	public static class PlayerPrefs
	{
		static string Path { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			return File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		static string Get(string key, char type)
		{
			string value;
			return Read().TryGetValue(key, out value) && value[0] == type ? value.Substring(1) : null;
		}

		static void Set(string key, char type, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = type + value;
			File.WriteAllLines(Path, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static int GetInt(string key) { return int.Parse(Get(key, 'i') ?? "0"); }
		public static float GetFloat(string key) { return float.Parse(Get(key, 'f') ?? "0", CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value); }
	}

	// A key or button is down in the one frame for which the host pressed it.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.s_pressed.Contains(key.ToString()); }
		public static bool GetMouseButtonDown(int button) { return Engine.s_pressed.Contains("mouse" + button); }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		string m_playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!m_states.TryGetValue(name, out state)) m_states[name] = state = new AnimationState { name = name };
				return state;
			}
		}
		public bool Play(string animation) { m_playing = this[animation].name; return true; }
		public void CrossFade(string animation) { Play(animation); }
		public bool IsPlaying(string name) { return m_playing == name; }
		public IEnumerator GetEnumerator() { return m_states.Values.GetEnumerator(); }
	}

	// The game's sounds are missing, so a clip is a blank placeholder with a name and a length.
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("[sound] " + clip.name); }
	}

	public static class Resources
	{
		// The art is missing: a blank placeholder of that name, kept out of the scene until instantiated.
		public static Object Load(string path) { return new GameObject(path) { b_inScene = false }; }
	}

	public class AndroidJavaObject { }
	public class AndroidJavaClass : AndroidJavaObject { }
}
