namespace SyriFen.Library
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Text helpers for phone numbers, e-mail addresses and names. A stored number may carry an
    /// account code after a '^' ("5551234^77" is number "5551234", account code "77") and delayed
    /// digits after ',' ("5551234,,22").
    /// </summary>
    public static class StringTools
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly Regex PhonePattern = new Regex(@"^\+?[0-9\s\-\.\(\)\*#,/]+(\s*(x|ext\.?)\s*[0-9]+)?$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The decimal digits only: "(555) 12-34" gives "5551234".
        /// </summary>
        public static string ExtractDigit(this string value)
        {
            return new string((value ?? string.Empty).Where(c => c >= '0' && c <= '9').ToArray());
        }

        /// <summary>
        /// The dialable characters: digits, '*', '#' and a leading '+': "+1 (555) 12*3" gives
        /// "+155512*3".
        /// </summary>
        public static string ExtractDigitEx(string value)
        {
            return Dialable(value, false, false);
        }

        /// <summary>
        /// As ExtractDigitEx, keeping the delay character ','; on a Welralin PBX a pause written
        /// 'P' is kept too, as ','.
        /// </summary>
        public static string ExtractDigitExWithDelayChar(string value, bool isWelralinPBX)
        {
            return Dialable(value, true, isWelralinPBX);
        }

        /// <summary>
        /// The number part of a stored number, without an account code: "5551234^77" gives
        /// "5551234".
        /// </summary>
        public static string ExtractNumber(string value)
        {
            value = value ?? string.Empty;
            int caret = value.IndexOf('^');
            return (caret >= 0 ? value.Substring(0, caret) : value).Trim();
        }

        /// <summary>
        /// Splits text into number and account code ("5551234^77"); the account code is replaced
        /// only when the text has one.
        /// </summary>
        public static void ParseNumber(ref string number, ref string accountCode, string text)
        {
            number = ExtractNumber(text);
            int caret = (text ?? string.Empty).IndexOf('^');
            if (caret >= 0 && caret < text.Length - 1)
            {
                accountCode = text.Substring(caret + 1).Trim();
            }
        }

        public static bool IsValidEmail(this string value)
        {
            return !string.IsNullOrWhiteSpace(value) && EmailPattern.IsMatch(value.Trim());
        }

        /// <summary>
        /// A phone number (an optional "tel:" prefix, a leading '+', digits, separators, an
        /// extension) with at least three digits.
        /// </summary>
        public static bool IsValidPhone(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            string number = value.Trim();
            if (number.StartsWith("tel:", StringComparison.OrdinalIgnoreCase))
            {
                number = number.Substring(4);
            }

            return PhonePattern.IsMatch(number) && ExtractDigit(number).Length >= 3;
        }

        /// <summary>
        /// A dotted IPv4 address ("10.0.0.1").
        /// </summary>
        public static bool IsValideIP(string value)
        {
            IPAddress address;
            return !string.IsNullOrEmpty(value) && value.Split('.').Length == 4 && IPAddress.TryParse(value, out address);
        }

        /// <summary>
        /// The last length characters, or the whole text when shorter.
        /// </summary>
        public static string RightStr(string value, int length)
        {
            value = value ?? string.Empty;
            return length >= value.Length ? value : value.Substring(value.Length - Math.Max(length, 0));
        }

        /// <summary>
        /// [first, middle, last] of a full name: "John Q Public" or "Public, John Q" give "John",
        /// "Q", "Public"; a single word is the first name; missing parts are empty.
        /// </summary>
        public static ArrayList ParseNameToFirstMiddleLast(string name)
        {
            string first = string.Empty, middle = string.Empty, last = string.Empty;
            name = (name ?? string.Empty).Trim();
            int comma = name.IndexOf(',');
            if (comma >= 0)
            {
                last = name.Substring(0, comma).Trim();
                name = name.Substring(comma + 1).Trim();
            }

            string[] words = name.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                first = words[0];
            }

            if (comma >= 0)
            {
                middle = string.Join(" ", words.Skip(1));
            }
            else if (words.Length > 1)
            {
                last = words[words.Length - 1];
                middle = string.Join(" ", words.Skip(1).Take(words.Length - 2));
            }

            return new ArrayList { first, middle, last };
        }

        private static string Dialable(string value, bool keepDelay, bool pauseAsDelay)
        {
            var result = new StringBuilder();
            foreach (char c in (value ?? string.Empty).Trim())
            {
                if ((c >= '0' && c <= '9') || c == '*' || c == '#' || (c == '+' && result.Length == 0) || (keepDelay && c == ','))
                {
                    result.Append(c);
                }
                else if (keepDelay && pauseAsDelay && (c == 'P' || c == 'p'))
                {
                    result.Append(',');
                }
            }

            return result.ToString();
        }
    }
}
