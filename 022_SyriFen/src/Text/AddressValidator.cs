using System.Text.RegularExpressions;

namespace SyriFen.Text
{
    public static class AddressValidator
    {
        /// <summary>
        /// True for a single address of the form user@domain.tld, without spaces.
        /// </summary>
        public static bool IsValidEmail(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            return Regex.IsMatch(s.Trim(), @"^[^@\s<>(),;:""]+@[^@\s<>(),;:""]+\.[A-Za-z0-9\-]+$");
        }

        /// <summary>
        /// True for a SIP address: user@host, optionally with the sip: or sips: scheme.
        /// </summary>
        public static bool IsValidSipAddress(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            return Regex.IsMatch(s.Trim(), @"^(sips?:)?[^@\s:]+@[^@\s]+$", RegexOptions.IgnoreCase);
        }
    }
}
