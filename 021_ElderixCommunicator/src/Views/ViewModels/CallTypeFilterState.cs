namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// All means the list is not filtered by call type.
    /// </summary>
    public enum CallTypeFilterState
    {
        Received = 0,
        Dialed = 1,
        Missed = 2,
        All = 3,

        // The name the call history filter uses for received calls.
        Completed = Received
    }
}
