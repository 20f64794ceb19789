using System;
using System.Linq;
namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Event Args class passing the result sent from a dialog window.
    /// </summary>
    public class CloseRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Result is fixed at construction. Null carries neither an accept nor a cancel choice.
        /// </summary>
        public CloseRequestEventArgs(bool? result)
        {
            this.Result = result;
        }
        public bool? Result { get; private set; }
    }
}
