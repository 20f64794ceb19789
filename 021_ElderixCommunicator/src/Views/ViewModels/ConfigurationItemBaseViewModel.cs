namespace Elderix.Communicator.Views.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;

    using GalaSoft.MvvmLight;

    /// <summary>
    /// Base of a page of the configuration window. A page keeps its edits until the window saves
    /// it through SaveSettings; HasChanged tells whether there is anything to save.
    /// </summary>
    public abstract class ConfigurationItemBaseViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly HashSet<string> errors = new HashSet<string>();
        private bool hasChanged;

        /// <summary>
        /// Gets or sets whether the page holds unsaved edits.
        /// </summary>
        public virtual bool HasChanged
        {
            get
            {
                return this.hasChanged;
            }

            set
            {
                if (this.hasChanged != value)
                {
                    this.hasChanged = value;
                    this.RaisePropertyChanged("HasChanged");
                }
            }
        }

        /// <summary>
        /// Gets the page's title in the configuration window.
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Gets the help file topic of the page.
        /// </summary>
        public virtual string HelpTopic
        {
            get { return string.Empty; }
        }

        public bool HasError
        {
            get { return this.errors.Count > 0; }
        }

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the names of the properties that fail validation.
        /// </summary>
        protected ICollection<string> Errors
        {
            get { return this.errors; }
        }

        public virtual string this[string name]
        {
            get { return null; }
        }

        /// <summary>
        /// Writes the page's edits to the settings.
        /// </summary>
        internal abstract void SaveSettings();
    }
}
