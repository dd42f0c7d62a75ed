// Stand-in for the localisation package: the current language and the strings of its table in
// src/Languages (KEY=text lines), English until switched. A language without a table, or a key that its
// table lacks, falls back to English.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public enum LanguageCode { EN, AR, CO, CS, NL, FR, DE, IN, IT, JA, PT, RU, SN }

public static class Language
{
	static LanguageCode s_current = LanguageCode.EN;
	static Dictionary<string, string> s_strings = Load(LanguageCode.EN), s_english = s_strings;

	static Dictionary<string, string> Load(LanguageCode code)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Languages", code + ".txt");
		return File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : s_english;
	}

	public static void SwitchLanguage(LanguageCode code)
	{
		s_current = code;
		s_strings = Load(code);
	}

	public static LanguageCode CurrentLanguage() { return s_current; }

	public static string Get(string key)
	{
		string text;
		return s_strings.TryGetValue(key, out text) || s_english.TryGetValue(key, out text) ? text : key;
	}
}
