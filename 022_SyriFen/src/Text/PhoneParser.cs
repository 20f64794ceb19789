using System.Text;
using System.Text.RegularExpressions;

namespace SyriFen.Text
{
    public static class PhoneParser
    {
        /// <summary>
        /// The dialable characters of s: digits, '*', '#', and a '+' that leads the number.
        /// "+1 (555) 123-4567" gives "+15551234567".
        /// </summary>
        public static string ExtractNumber(string s)
        {
            if (s == null)
                return string.Empty;
            var number = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if ((c >= '0' && c <= '9') || c == '*' || c == '#' || (c == '+' && number.Length == 0))
                    number.Append(c);
            }
            return number.ToString();
        }

        /// <summary>
        /// True when s holds only a phone number: digits with the usual separators (space, '-',
        /// '.', '/', brackets), an optional leading '+', '*' or '#', and at least three digits.
        /// </summary>
        public static bool IsValidPhone(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            string trimmed = s.Trim();
            return Regex.IsMatch(trimmed, @"^\+?[0-9\s\-\./()*#]+$")
                && StringTools.ExtractDigit(trimmed).Length >= 3;
        }
    }
}
