namespace Elderix.Communicator.PIMFramework.Services
{
    /// <summary>
    /// Where a contact import stands (see ImportStatus).
    /// </summary>
    public enum ImportStage
    {
        NotStarted,
        Importing,
        Done,
    }
}
