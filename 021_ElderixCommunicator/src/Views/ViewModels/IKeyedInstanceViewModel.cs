namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Represents a scoped instance view model with a unique key.
    ///</summary>
    public interface IKeyedInstanceViewModel
    {        
        /// <summary>
        /// Gets the key for this instance (only unique to the instance scope).
        /// </summary>
        string Key { get; }
    }
}
