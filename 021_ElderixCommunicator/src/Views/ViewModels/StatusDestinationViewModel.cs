namespace Elderix.Communicator.Views.ViewModels
{
    using GalaSoft.MvvmLight;

    using Elderix.Communicator.Models;

    /// <summary>
    /// One choice in the destination lists of the dynamic status window: a destination, or a
    /// fixed label (current device, PRG) that stands for no destination. PRG members are ticked
    /// through IsSelected.
    /// </summary>
    public class StatusDestinationViewModel : ViewModelBase
    {
        private readonly string label;
        private bool isSelected;

        public StatusDestinationViewModel(string label)
        {
            this.label = label;
        }

        public StatusDestinationViewModel(Destination destination)
        {
            this.Destination = destination;
        }

        /// <summary>
        /// Gets the destination, or null for a label-only choice.
        /// </summary>
        public object Destination { get; private set; }

        public string DisplayName
        {
            get
            {
                var destination = this.Destination as Destination;
                return destination != null ? destination.DisplayName : this.label;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.RaisePropertyChanged("IsSelected");
                }
            }
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
