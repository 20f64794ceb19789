namespace Elderix.Communicator.Views.HelperClasses
{
    using System.ComponentModel;

    /// <summary>
    /// Base class that implements INotifyPropertyChanged
    /// </summary>
    public class PropertyChangedSerialize : INotifyPropertyChanged
    {
        /// <summary>
        /// bool to know if something has been adjusted
        /// </summary>
        private bool dirty;

        /// <summary>
        /// Gets a value indicating whether dirty.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return this.dirty;
            }

            // Setting Dirty directly raises neither OnDirty nor PropertyChanged.
            set
            {
                this.dirty = value;
            }
        }

        /// <summary>
        /// Handles the OnDirtyChanged event
        /// </summary>
        /// <param name="changed">bool of the state of changed</param>
        protected virtual void OnDirtyChanged(bool changed)
        {
            this.Dirty = changed;
            if (this.OnDirty != null)
            {
                // Handlers receive null EventArgs, so they must not read e.
                this.OnDirty(this, null);
            }
        }

        /// <summary>
        /// Event for when it is modifed
        /// </summary>
        public event System.EventHandler OnDirty;

        /// <summary>
        /// Event handler for when a viewmodel property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is placed into the setter of every property
        /// </summary>
        /// <param name="propertyName">The name of the property that is changing</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // Only the given name is reported, so callers must pass the exact property name
                // that bindings use.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
