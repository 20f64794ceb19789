/*
 * Groups four string constants so callers share one spelling of each value.
 */
namespace Elderix.Communicator.Settings
{
    public static class ActConstants
    {
        public const string Filename = "FileName";
        public const string Password = "Password";
        public const string Username = "UserName";
        public const string Name = "Name";
    }
}
