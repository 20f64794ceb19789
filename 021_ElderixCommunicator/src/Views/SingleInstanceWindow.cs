namespace Elderix.Communicator.Views
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Elderix.Communicator.Views.Interfaces;

    /// <summary>
    /// A window of which only one is open at a time: it stands in the window list it is given
    /// while it is open, so whoever opens windows can activate it instead of opening another.
    /// </summary>
    public class SingleInstanceWindow : Window, ISingleInstanceWindow, IModalWindow
    {
        private IList<Window> windowList;

        /// <summary>
        /// Gets or sets the list of the windows that are open; setting it adds this window to the
        /// list, and closing the window takes it out again.
        /// </summary>
        public IList<Window> WindowList
        {
            get
            {
                return this.windowList;
            }

            set
            {
                if (this.windowList != null)
                {
                    this.windowList.Remove(this);
                }

                this.windowList = value;
                if (this.windowList != null && !this.windowList.Contains(this))
                {
                    this.windowList.Add(this);
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.windowList != null)
            {
                this.windowList.Remove(this);
            }
        }
    }
}
