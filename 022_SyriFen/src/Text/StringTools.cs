using System.Text;

namespace SyriFen.Text
{
    public static class StringTools
    {
        /// <summary>
        /// The first length characters of s, or all of s when it is shorter.
        /// </summary>
        public static string LeftString(string s, int length)
        {
            if (s == null)
                return string.Empty;
            return length >= s.Length ? s : s.Substring(0, System.Math.Max(length, 0));
        }

        /// <summary>
        /// The last length characters of s, or all of s when it is shorter.
        /// </summary>
        public static string RightString(string s, int length)
        {
            if (s == null)
                return string.Empty;
            return length >= s.Length ? s : s.Substring(s.Length - System.Math.Max(length, 0));
        }

        /// <summary>
        /// The decimal digits of s, in order; "(555) 12-34" gives "5551234".
        /// </summary>
        public static string ExtractDigit(string s)
        {
            if (s == null)
                return string.Empty;
            var digits = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (c >= '0' && c <= '9')
                    digits.Append(c);
            }
            return digits.ToString();
        }
    }
}
