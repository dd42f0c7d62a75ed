// Stand-in for the Arabic shaping package: gives each Arabic letter the presentation form that its
// neighbours call for, joins lam and alef, and turns the text round for a label that draws left to right.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// How many presentation forms each letter from U+0621 to U+064A has in U+FE80 onward: 1 joins
		// neither side, 2 joins only the letter before it, 4 joins both; 0 has none.
		const string s_forms = "122224242444442222444444440000004444444224";

		public static string Fix(string str) { return Fix(str, true, true); }

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			List<char> letters = new List<char>();
			foreach (char c in str)
			{
				if (IsTashkeel(c) && !showTashkeel) continue;
				letters.Add(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c);
			}
			bool b_arabic = false;
			StringBuilder shaped = new StringBuilder();
			for (int i = 0; i < letters.Count; i++)
			{
				char c = letters[i];
				int forms = Forms(c);
				if (forms == 0) { shaped.Append(c); continue; }
				b_arabic = true;
				bool b_joinsBefore = Forms(Neighbour(letters, i, -1)) == 4;
				int next = Next(letters, i);
				if (c == '\u0644' && next >= 0 && "\u0622\u0623\u0625\u0627".IndexOf(letters[next]) >= 0)
				{
					// Lam and alef are drawn as one ligature, which joins only the letter before it.
					shaped.Append((char)(0xFEF5 + 2 * "\u0622\u0623\u0625\u0627".IndexOf(letters[next]) + (b_joinsBefore ? 1 : 0)));
					for (int j = i + 1; j < next; j++) shaped.Append(letters[j]);
					i = next;
					continue;
				}
				bool b_joinsAfter = forms == 4 && next >= 0 && Forms(letters[next]) >= 2;
				int form = forms == 1 ? 0 : b_joinsBefore && b_joinsAfter ? 3 : b_joinsAfter ? 2 : b_joinsBefore ? 1 : 0;
				shaped.Append((char)(Isolated(c) + form));
			}
			return b_arabic ? Reverse(shaped.ToString()) : str;
		}

		static bool IsTashkeel(char c) { return c >= '\u064B' && c <= '\u0652'; }

		static int Forms(char c) { return c >= '\u0621' && c <= '\u064A' ? s_forms[c - 0x0621] - '0' : 0; }

		static int Isolated(char c)
		{
			int code = 0xFE80;
			for (int i = 0; i < c - 0x0621; i++) code += s_forms[i] - '0';
			return code;
		}

		// The nearest letter on that side, passing over tashkeel.
		static char Neighbour(List<char> letters, int i, int step)
		{
			for (i += step; i >= 0 && i < letters.Count; i += step) if (!IsTashkeel(letters[i])) return letters[i];
			return ' ';
		}

		static int Next(List<char> letters, int i)
		{
			for (i++; i < letters.Count; i++) if (!IsTashkeel(letters[i])) return i;
			return -1;
		}

		// Turns the text round, keeping runs of digits and Latin letters in reading order.
		static string Reverse(string text)
		{
			StringBuilder result = new StringBuilder();
			for (int end = text.Length; end > 0;)
			{
				int start = end - 1;
				if (KeepsOrder(text[start])) while (start > 0 && KeepsOrder(text[start - 1])) start--;
				result.Append(text, start, end - start);
				end = start;
			}
			return result.ToString();
		}

		static bool KeepsOrder(char c) { return c < 128 && char.IsLetterOrDigit(c) || c >= '\u0660' && c <= '\u0669'; }
	}
}
