namespace Elderix.Communicator.Services
{
    /// <summary>
    /// Validates the user's credentials (implemented by CredentialsService).
    /// </summary>
    public interface ICredentialsService
    {
        bool Validate();
    }
}
