/*
 * Wraps one call log entry for display and derives its display name, number, formatted durations
 * and device line from the entry and its resolved contact. The constructor stores the entry, links
 * the contact through the ContactViewModelBase machinery and subscribes weakly to the entry's
 * property changes. HandleEntryPropertyChanged then relinks the contact or re-raises the dependent
 * properties as the entry changes. Matches searches through the base class when a contact is
 * resolved, and otherwise in the entry's number or name.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Elderix.Communicator.Models;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;

    using Common.Logging;

    public class CallLogEntryViewModel : ContactViewModelBase, ICallLogEntryViewModel, ILinkedItem
    {
        private readonly ILog logger = LogManager.GetLogger<MessageViewModel>();

        private readonly Elderix.Communicator.DataProviders.IAccountProvider accountProvider;

        private ICallLogEntry entry;

        public CallLogEntryViewModel(Elderix.Communicator.DataProviders.IAccountProvider accountProvider, ICallLogEntry entry)
            : base(entry.Contact)
        {
            this.accountProvider = accountProvider;

            // Must run before the contact check, because this.entry is set only through this
            // setter.
            this.UnderlyingObject = entry;
            if (this.entry.Contact != null)
            {
                this.RelinkContact(this.entry.Contact);
            }

            // An empty property name subscribes to every property change of the entry.
            PropertyChangedEventManager.AddListener(this.entry, this, String.Empty);
        }

        ~CallLogEntryViewModel()
        {
        }

        public override string DisplayName
        {
            get
            {
                if (this.Entry == null)
                {
                    return String.Empty;
                }

                return BuildDisplayName(this.Entry.Name, this.DisplayNumber);
            }
        }

        /// <summary>
        /// Uses the contact's formatted DisplayNumber for the phone whose raw Number equals the
        /// entry's number, and the raw entry number otherwise.
        /// </summary>
        public string DisplayNumber
        {
            get
            {
                var number = this.Entry.Number;

                if (this.Entry != null &&
                    this.Entry.Contact != null &&
                    this.Entry.Contact.Phones != null)
                {
                    var phone =
                        this.Entry.Contact.Phones.ThreadSafeFirstOrDefault(p => p.Number == this.Entry.Number);
                    if (phone != null)
                    {
                        number = phone.DisplayNumber;
                    }
                }

                return number;
            }
        }

        public ICallLogEntry Entry
        {
            get
            {
                return this.entry;
            }
        }

        /// <summary>
        /// Formats only the Hours, Minutes and Seconds components as hh:mm:ss, so whole days are
        /// dropped: 1 day, 2 h, 3 min, 4 s shows "02:03:04". With no entry it shows "00:00:00".
        /// </summary>
        public string CallDuration 
        {
            get
            {
                var duration = this.Entry != null ? this.Entry.Duration : TimeSpan.Zero;
                return String.Format("{0:D2}:{1:D2}:{2:D2}", duration.Hours, duration.Minutes, duration.Seconds);
            }
        }

        public bool ShowLine
        {
            get
            {
                if (this.accountProvider != null &&
                    this.accountProvider.AccountInfo != null &&
                    !this.accountProvider.AccountInfo.IsWelralinPBX)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The first device line whose extension equals the entry's, or null when there is no entry
        /// or no match.
        /// </summary>
        public IDestinationLine Line
        {
            get
            {
                IDestinationLine result = null;
                if (this.Entry != null)
                {
                    result = this.accountProvider.DeviceLines.ThreadSafeFirstOrDefault(l => l.Extension == this.Entry.Extension);
                }
                return result;
            }
        }

        public string RecordLength
        {
            get
            {
               
                var duration = this.Entry != null ? this.Entry.RecordingLength : TimeSpan.Zero;
                return string.Format("{0:D2}:{1:D2}:{2:D2}", duration.Hours, duration.Minutes, duration.Seconds);
            }
        }

        /// <summary>
        /// Missed calls have no duration to show.
        /// </summary>
        public bool ShowDuration
        {
            get
            {
                return this.Entry != null && this.Entry.Type != CallType.Missed;
            }
        }

        public object UnderlyingObject
        {
            get
            {
                return this.entry;
            }

            // The value is cast with as, so anything that is not an ICallLogEntry leaves the entry
            // null.
            private set
            {
                if (this.entry != value)
                {
                    this.entry = value as ICallLogEntry;
                    this.RaisePropertyChanged("UnderlyingObject");
                }
            }
        }

        /// <summary>
        /// When IsNumeric matches the search text and the entry has a number, only the number is
        /// searched; otherwise only the name. Both use case-sensitive String.Contains, and an entry
        /// with neither never matches.
        /// </summary>
        public override bool Matches(string searchText)
        {
            var result = false;
            if (this.Contact != null)
            {
                result = base.Matches(searchText);
            }
            else if (this.Entry != null)
            {
                if (IsNumeric.Match(searchText).Success &&
                    !string.IsNullOrEmpty(this.Entry.Number))
                {
                    result = this.Entry.Number.Contains(searchText);
                }
                else if (!string.IsNullOrEmpty(this.Entry.Name))
                {
                    result = this.Entry.Name.Contains(searchText);
                }
            }
            return result;
        }

        /// <summary>
        /// Handles the entry's property changes here and passes every other weak event to the base
        /// class, logging only when neither handles it.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.entry)
            {
                this.HandleEntryPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }
            var result = base.ReceiveWeakEvent(managerType, sender, e);
            if (!result)
            {
                logger.ErrorFormat(
                    "Crashing in CallLogEntryViewModel.ReceiveWeakEvent ({0},{1})",
                    managerType.Name,
                    sender.GetType().Name);
            }
            return result;
        }

        private void HandleEntryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty property name means any property may have changed, so the contact is
            // relinked and both dependent names are raised.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.RelinkContact(this.entry.Contact);
                this.RaisePropertyChanged("DisplayName");
                this.RaisePropertyChanged("Extension");
            }
            else
            {
                if (e.PropertyName == "Contact")
                {
                    this.RelinkContact(this.entry.Contact);
                    this.RaisePropertyChanged("DisplayName");
                }
                else if (e.PropertyName == "Extension")
                {
                    this.RaisePropertyChanged("Extension");
                }
                else if (e.PropertyName == "Name" || e.PropertyName == "Number")
                {
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
    }
}
