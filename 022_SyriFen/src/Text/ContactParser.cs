using System;
using System.Collections;

namespace SyriFen.Text
{
    public static class ContactParser
    {
        /// <summary>
        /// Splits a full name into three entries: first, middle and last name, each empty when
        /// missing. "Last, First Middle" is read with the comma; otherwise the first word is the
        /// first name, the last word the last name and the words between the middle name.
        /// </summary>
        public static ArrayList ParseNameToFirstMiddleLast(string name)
        {
            string first = string.Empty, middle = string.Empty, last = string.Empty;
            string text = (name ?? string.Empty).Trim();
            char[] blanks = { ' ', '\t' };

            int comma = text.IndexOf(',');
            if (comma >= 0)
            {
                last = text.Substring(0, comma).Trim();
                string[] rest = text.Substring(comma + 1).Split(blanks, StringSplitOptions.RemoveEmptyEntries);
                if (rest.Length > 0)
                    first = rest[0];
                if (rest.Length > 1)
                    middle = string.Join(" ", rest, 1, rest.Length - 1);
            }
            else
            {
                string[] words = text.Split(blanks, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                    first = words[0];
                if (words.Length > 1)
                    last = words[words.Length - 1];
                if (words.Length > 2)
                    middle = string.Join(" ", words, 1, words.Length - 2);
            }

            return new ArrayList { first, middle, last };
        }
    }
}
