namespace Elderix.Communicator.Views.ViewModels
{
    using GalaSoft.MvvmLight;

    using Elderix.Communicator.Models;
    using SyriFen.Library;

    /// <summary>
    /// One preferential routing rule in the dynamic status window: who calls (a contact, a number
    /// or everyone) and where the call goes.
    /// </summary>
    public class PreferentialRoutingRuleViewModel : ViewModelBase
    {
        private Destination destination;

        public PreferentialRoutingRuleViewModel(PreferentialRoutingRule rule, IContact contact, Destination destination)
        {
            this.Rule = rule;
            this.Contact = contact;
            this.destination = destination;
        }

        public PreferentialRoutingRule Rule { get; private set; }

        public IContact Contact { get; private set; }

        public Destination Destination
        {
            get
            {
                return this.destination;
            }

            set
            {
                if (this.destination != value)
                {
                    this.destination = value;
                    if (value != null)
                    {
                        this.Rule.DestinationID = value.Id;
                    }

                    this.RaisePropertyChanged("Destination");
                    this.RaisePropertyChanged("DestinationName");
                }
            }
        }

        /// <summary>
        /// Gets the caller shown for the rule: the contact's name, the localized "everyone" for
        /// the "*" rule, or the number.
        /// </summary>
        public string CallerName
        {
            get
            {
                if (this.Contact != null)
                {
                    return ContactViewModelBase.GetDisplayName(this.Contact);
                }

                return this.Rule.CallerID == "*" ? LocalizationHelper.FindString("DynamicStatusPrefRuleEveryone") : this.Rule.CallerID;
            }
        }

        public string DestinationName
        {
            get { return this.destination != null ? this.destination.DisplayName : string.Empty; }
        }
    }
}
