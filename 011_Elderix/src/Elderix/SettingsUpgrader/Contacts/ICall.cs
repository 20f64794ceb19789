namespace Elderix.SettingsUpgrader.Contacts
{
    /// <summary>
    /// The live call a legacy call log entry was made from; never stored or restored.
    /// </summary>
    public interface ICall
    {
    }
}
