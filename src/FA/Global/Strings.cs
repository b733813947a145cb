using System;

namespace FA.Global
{
    public class Strings
    {
        public static string Trim(string value)
        {
            return value == null ? "" : value.Trim();
        }

        /// <summary>The n-th (1-based) word of text split by separator, or "" past the end.</summary>
        public static string GetWordNum(string text, int n, char separator)
        {
            string[] words = (text ?? "").Split(separator);
            return n >= 1 && n <= words.Length ? words[n - 1] : "";
        }
    }

    public class Math
    {
        /// <summary>Rounds half away from zero, as amounts are rounded in accounting.</summary>
        public static decimal Round(decimal value, int digits)
        {
            return System.Math.Round(value, System.Math.Max(0, System.Math.Min(28, digits)), MidpointRounding.AwayFromZero);
        }
    }
}
