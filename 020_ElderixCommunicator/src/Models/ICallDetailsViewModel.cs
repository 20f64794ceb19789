using System.Windows.Input;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines call details view model contract.
    /// </summary>
    public interface ICallDetailsViewModel
    {
        /// <summary>
        /// Gets the Start CollaborationCommand.
        /// </summary>
        /// <value>
        /// Start collaboration command.
        /// </value>
        ICommand StartCollaborationCommand { get; }

        /// <summary>
        /// Shows the call window.
        /// </summary>
        void ShowCallWindow();
    }
}
