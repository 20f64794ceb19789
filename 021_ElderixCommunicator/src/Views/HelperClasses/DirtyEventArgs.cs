using System;
using System.Diagnostics.CodeAnalysis;

namespace Elderix.Communicator.Views.HelperClasses
{
    /// <summary>
    ///  Event arguments to signal that a dirtyProperty has changed
    /// </summary>
    public class DirtyEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DirtyEventArgs"/> class.
        /// </summary>
        public DirtyEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirtyEventArgs"/> class.
        /// </summary>
        /// <param name="dirty">if set to <c>true</c> [dirty].</param>
        public DirtyEventArgs(bool dirty)
        {
            // Passing false matches the parameterless constructor, which leaves Dirty at its
            // default of false. The setter stays public, so handlers may change the value after
            // construction.
            this.Dirty = dirty;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DirtyEventArgs"/> is dirty.
        /// </summary>
        /// <value>
        /// <c>true</c> if dirty; otherwise, <c>false</c>.
        /// </value>
        public bool Dirty { get; set; }
    }
}
