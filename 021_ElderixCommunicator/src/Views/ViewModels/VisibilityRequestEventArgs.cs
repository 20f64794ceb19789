namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Windows;

    /// <summary>
    /// Event arguments used to request visibility value
    /// </summary>
    public class VisibilityRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisibilityRequestEventArgs"/> class.
        /// </summary>
        /// <param name="visibility">visibility of an element.</param>
        public VisibilityRequestEventArgs(Visibility? visibility)
        {
            // Null is stored unchanged, so handlers must tell it apart from the three Visibility
            // values rather than assume a default.
            this.Visibility = visibility;
        }

        /// <summary>
        /// Gets the requested visibility.
        /// </summary>
        public Visibility? Visibility { get; private set; }
    }
}
