namespace Elderix.Communicator.Views
{
    using System;

    /// <summary>
    /// The handle call settings class
    /// </summary>
    public class HandleCallsSettings : Elderix.Communicator.Views.HelperClasses.PropertyChangedSerialize
    {
        /// <summary>
        /// The orig
        /// </summary>
        private HandleCallsSettings orig;
        /// <summary>
        /// The device selected
        /// </summary>
        private int device;
        /// <summary>
        /// bool for work offline
        /// </summary>
        private bool workoffline;
        /// <summary>
        /// bool for prompt me
        /// </summary>
        private bool promptme;
        /// <summary>
        /// bool for enabled
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="HandleCallsSettings"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="workoffline">if set to <c>true</c> [workoffline].</param>
        /// <param name="promptme">if set to <c>true</c> [promptme].</param>
        public HandleCallsSettings(int device, bool workoffline, bool promptme)
        {
            this.device = device;
            this.workoffline = workoffline;
            this.promptme = promptme;
            // The snapshot is taken after the fields are set, so Orig holds the constructor
            // values. Its own Orig is null, because this.orig is still unset when it is copied.
            // Enabled is not a parameter and is false in the snapshot.
            this.orig = this.MemberwiseClone() as HandleCallsSettings;
        }

        /// <summary>
        /// Gets or sets the orig.
        /// </summary>
        public HandleCallsSettings Orig
        {
            get { return this.orig; }
            // Replacing Orig changes the baseline that Equals and Reset read.
            set { this.orig = value; }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>instance</returns>
        public HandleCallsSettings Clone()
        {
            // Shallow copy: the clone shares Orig with this instance and copies the current event
            // subscriber lists, so existing handlers also receive the clone's events.
            HandleCallsSettings ins = this.MemberwiseClone() as HandleCallsSettings;

            return ins;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [prompt me].
        /// </summary>
        public bool PromptMe
        {
            get { return this.promptme; }
            set { this.promptme = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [work offline].
        /// </summary>
        public bool WorkOffline
        {
            get { return this.workoffline; }
            set { this.workoffline = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HandleCallsSettings"/> is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            // Only Enabled raises PropertyChanged; PromptMe and WorkOffline change silently.
            set { this.enabled = value; this.OnPropertyChanged("Enabled"); }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.device == this.orig.device;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            this.device = this.orig.device;
        }

        /// <summary>
        /// Updates the USB.
        /// </summary>
        public void UpdateUSB()
        {
            // Raises a change for "USBList" so bindings on that name re-read it; no field here
            // changes.
            this.OnPropertyChanged("USBList");
        }
    }
}
