namespace Elderix.Communicator
{
    using System;
    using System.Linq;

    /// <summary>
    /// Rates a password by its length and by how many kinds of characters it mixes (lower case,
    /// upper case, digits, others); a password holding the user name is rated very weak.
    /// </summary>
    public static class PasswordStrengthChecker
    {
        public enum PasswordStrength
        {
            VeryWeak,
            Weak,
            Average,
            Strong,
            VeryStrong,
        }

        public static PasswordStrength CheckPasswordStrength(string userName, string password)
        {
            if (string.IsNullOrEmpty(password) || password.Length < 4
                || (!string.IsNullOrEmpty(userName) && password.IndexOf(userName, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                return PasswordStrength.VeryWeak;
            }

            int kinds = new[] { password.Any(char.IsLower), password.Any(char.IsUpper), password.Any(char.IsDigit), password.Any(c => !char.IsLetterOrDigit(c)) }.Count(k => k);
            int score = kinds + (password.Length >= 8 ? 1 : 0) + (password.Length >= 12 ? 1 : 0) - 1;
            return (PasswordStrength)Math.Max(0, Math.Min(score, (int)PasswordStrength.VeryStrong));
        }
    }
}
