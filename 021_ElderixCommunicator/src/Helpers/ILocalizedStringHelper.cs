namespace Elderix.Communicator.Helpers
{
    /// <summary>
    /// Localized strings by resource key (implemented by LocalizedStringHelper).
    /// </summary>
    public interface ILocalizedStringHelper
    {
        string Get(string resourceKey);
    }
}
