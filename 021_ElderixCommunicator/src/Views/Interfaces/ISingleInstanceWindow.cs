using System.Collections.Generic;
using System.Windows;

namespace Elderix.Communicator.Views.Interfaces
{
    /// <summary>
    /// Represents a single-instance window
    /// </summary>
    public interface ISingleInstanceWindow
    {
        /// <summary>
        /// Gets or sets the list of windows that are open curently
        /// </summary>
        IList<Window> WindowList { get; set; }
    }
}
