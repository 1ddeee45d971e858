// Stand-in for the UnityScript runtime's built-in functions (UnityScript.Lang.UnityBuiltins), written for
// this project from the game's calls: parseInt and parseFloat.
using System;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// Parses the integer at the start of the string ("12", " -3", "7abc" gives 7). A string that does not
		// start with a number throws FormatException; one past the int range throws OverflowException.
		public static int parseInt(string value)
		{
			if (value == null) throw new ArgumentNullException("value");
			int start = SkipSpace(value, 0);
			int end = start;
			if (end < value.Length && (value[end] == '+' || value[end] == '-')) end++;
			int digits = end;
			while (end < value.Length && value[end] >= '0' && value[end] <= '9') end++;
			if (end == digits) throw new FormatException("parseInt: no number in \"" + value + "\"");
			return int.Parse(value.Substring(start, end - start), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}

		public static int parseInt(int value)
		{
			return value;
		}

		// A float is truncated toward zero.
		public static int parseInt(float value)
		{
			return (int)value;
		}

		// Parses the number at the start of the string ("1.5", "-2e3", "3.25kg" gives 3.25); NaN when the
		// string does not start with a number.
		public static float parseFloat(string value)
		{
			if (value == null) throw new ArgumentNullException("value");
			int start = SkipSpace(value, 0);
			int end = start;
			if (end < value.Length && (value[end] == '+' || value[end] == '-')) end++;
			int intDigits = CountDigits(value, end);
			end += intDigits;
			int fracDigits = 0;
			if (end < value.Length && value[end] == '.')
			{
				fracDigits = CountDigits(value, end + 1);
				if (intDigits > 0 || fracDigits > 0) end += 1 + fracDigits;
			}
			if (intDigits == 0 && fracDigits == 0) return float.NaN;
			if (end < value.Length && (value[end] == 'e' || value[end] == 'E'))
			{
				int exp = end + 1;
				if (exp < value.Length && (value[exp] == '+' || value[exp] == '-')) exp++;
				int expDigits = CountDigits(value, exp);
				if (expDigits > 0) end = exp + expDigits;
			}
			return float.Parse(value.Substring(start, end - start), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static float parseFloat(float value)
		{
			return value;
		}

		private static int SkipSpace(string s, int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
			return i;
		}

		private static int CountDigits(string s, int i)
		{
			int n = 0;
			while (i + n < s.Length && s[i + n] >= '0' && s[i + n] <= '9') n++;
			return n;
		}
	}
}
