/*
 * Backs a call notification settings page: it builds one row per dialable device line, merges in
 * saved per-line overrides from ApplicationSettings, reports whether anything differs from what is
 * stored, and writes the result back. The row list is built lazily from
 * accountProvider.DeviceLines the first time DestinationCallNotifications is read, and both
 * HasChanged and SaveSettings read it, so either can trigger that build. SaveSettings updates the
 * stored list in three passes: it drops rows that hold default settings, updates matching stored
 * entries, and appends the rest. It then copies the two scalar options and sends messages for a
 * pending number clear or a missed-calls change. Clearing mapped numbers is deferred: the command
 * only sets a flag, and the clear happens on save.
 */
using Elderix.Communicator;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Collections;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using SyriFen.Library;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Overrides HasChanged, DisplayName, HelpTopic and SaveSettings of
    /// ConfigurationItemBaseViewModel; the scalar options are snapshotted in the constructor and
    /// written back only in SaveSettings.
    /// </summary>
    public class CallNotificationConfigViewModel : ConfigurationItemBaseViewModel
    {
        private readonly IFeatureListProvider featureListProvider;

        #region private members
        private IAccountProvider accountProvider;
        private ThreadSafeObservableCollection<DestinationNotificationViewModel> destinationCallNotifications;
        private bool showOutboundDialingWindow;        
        private ICommand clearPhoneNumbersCommand;
        private bool showMainExtMissedCalls;
        /// <summary>
        /// Set once the missed-calls option is toggled and never reset in this class, so toggling
        /// it on and back off still makes SaveSettings send a call history refresh.
        /// </summary>
        private bool showMainExtMissedCallsChanged;
        /// <summary>
        /// Read once from the KmWindows feature at construction; it has no setter and is not saved.
        /// </summary>
        private bool showKMInCallNotification;
        /// <summary>
        /// True from the clear command until the next SaveSettings; while it is set,
        /// CanClearPhoneNumbers reports false.
        /// </summary>
        private bool clearPhoneNumbers;
        #endregion

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="CallNotificationConfigViewModel"/> class.
        /// </summary>
        public CallNotificationConfigViewModel(IAccountProvider accountProvider, IFeatureListProvider featureListProvider)
        {
            this.accountProvider = accountProvider;
            this.featureListProvider = featureListProvider;
            this.showOutboundDialingWindow = ApplicationSettings.Default.PromptToEditOutboundNumbers;
            this.showMainExtMissedCalls = ApplicationSettings.Default.ShowMainExtMissedCalls;
            this.showKMInCallNotification = featureListProvider.Features[ElderixFeature.KmWindows].Enabled;
            this.clearPhoneNumbers = false;
        }

        public ICommand ClearPhoneNumbersCommand
        {
            get
            {
                // Created on first access and cached; the can-execute delegate reads
                // CanClearPhoneNumbers on each query, so it reflects the pending-clear flag and
                // the current mapped-number count.
                this.clearPhoneNumbersCommand = this.clearPhoneNumbersCommand ?? new RelayCommand(() => this.ClearPhoneNumbers(), () => this.CanClearPhoneNumbers);
                return this.clearPhoneNumbersCommand;
            }
        }

        /// <summary>
        /// Gets the call notification settings of each dialable destination line.
        /// </summary>
        public ThreadSafeObservableCollection<DestinationNotificationViewModel> DestinationCallNotifications
        {
            get
            {
                // Built only once; later changes to DeviceLines or the stored settings are not
                // picked up by this instance.
                if (this.destinationCallNotifications == null)
                {
                    this.destinationCallNotifications = new ThreadSafeObservableCollection<DestinationNotificationViewModel>();
                    foreach (IDestinationLine destinationLine in this.accountProvider.DeviceLines)
                    {
                        // Lines without a destination, or whose destination is not dialable, get
                        // no row and so are never saved.
                        if (destinationLine.Destination != null && destinationLine.Destination.DialableFrom)
                        {
                            // Starts from the constructor's settings for this number and
                            // extension, which a matching stored entry below may override.
                            DestinationNotificationSettings destNotification =
                                new DestinationNotificationSettings(destinationLine.Destination.Number, destinationLine.Extension);

                            // Check if user has overriden settings for this destination number.
                            foreach (DestinationNotificationSettings destNotify in ApplicationSettings.Default.DestinationCallNotifications)
                            {
                                // A stored entry matches on an equal extension and either an empty
                                // number or the same number; because of the break, only the first
                                // match in list order is applied.
                                if (destNotify.Extension == destinationLine.Extension)
                                {
                                    if ((destNotify.DestinationNumber == string.Empty) || (destNotify.DestinationNumber == destinationLine.Destination.Number))
                                    {
                                        destNotification.CopySettings(destNotify);
                                        // For softphone or SIP destinations, both call window
                                        // flags are forced on when a stored entry matched. For
                                        // example, stored Incoming=false and Outgoing=true becomes
                                        // true and true. Lines with no stored match keep their
                                        // constructor values.
                                        if (destinationLine.Destination.IsMinetSoftPhone || destinationLine.Destination.IsSip)
                                        {
                                            if (!destNotification.CallWindowOnIncoming || !destNotification.CallWindowOnOutgoing)
                                            {
                                                destNotification.CallWindowOnIncoming = true;
                                                destNotification.CallWindowOnOutgoing = true;
                                            }
                                        }
                                        // Binds an empty-number stored entry to this line's number
                                        // by writing into ApplicationSettings directly, before any
                                        // save. Afterwards it no longer matches other numbers on
                                        // the same extension.
                                        if (destNotify.DestinationNumber == string.Empty)
                                        {
                                            destNotify.DestinationNumber = destNotification.DestinationNumber;
                                        }
                                        break;
                                    }
                                }
                            }

                            // Lines that share number and extension produce one row; the first
                            // line found is kept.
                            DestinationNotificationViewModel destinationNotification =
                                this.destinationCallNotifications.FirstOrDefault(n => n.DestinationNumber == destNotification.DestinationNumber && n.Extension == destNotification.Extension);
                            if (destinationNotification == null)
                            {
                                this.destinationCallNotifications.Add(
                                    new DestinationNotificationViewModel(
                                        destinationLine,
                                        destNotification));
                            }
                        }
                    }
                }

                return this.destinationCallNotifications;
            }
        }
        public bool ShowOutboundDialingWindow
        {
            get
            {
                return showOutboundDialingWindow;
            }
            set
            {
                if (value != showOutboundDialingWindow)
                {
                    showOutboundDialingWindow = value;
                    HasChanged = true;
                }
            }
        }

        public bool ShowMainExtMissedCalls
        {
            get
            {
                return this.showMainExtMissedCalls;
            }
            set
            {
                if (value != this.showMainExtMissedCalls)
                {
                    this.showMainExtMissedCalls = value;
                    this.showMainExtMissedCallsChanged = true;
                    HasChanged = true;
                }
            }
        }

        public bool ShowKMInCallNotification
        {
            get
            {
                return this.showKMInCallNotification;
            }
        }

        #region Properties from base class

        public override bool HasChanged
        {
            get
            {
                if (base.HasChanged)
                {
                    return base.HasChanged;
                }

                // Reading DestinationCallNotifications here builds the rows if this is the first
                // access.
                foreach (DestinationNotificationViewModel destinationCall in this.DestinationCallNotifications)
                {
                    // A row with popup on, both windows on and knowledge management off is treated
                    // as the default. It counts as a change only if a stored entry with the exact
                    // same number and extension holds any other values; having no stored entry is
                    // fine.
                    if (destinationCall.IncomingCallPopup && destinationCall.CallWindowOnIncoming && destinationCall.CallWindowOnOutgoing && !destinationCall.KnowledgeMgmtPopup)
                    {
                        // No need to store settings where everything is checked as thats the default.
                        foreach (DestinationNotificationSettings destNotification in ApplicationSettings.Default.DestinationCallNotifications)
                        {
                            // Matching here is exact, so an empty stored number does not match,
                            // unlike when the rows are loaded. The load pass already rewrote empty
                            // numbers for the lines it matched.
                            if (destinationCall.DestinationNumber == destNotification.DestinationNumber && destinationCall.Extension == destNotification.Extension)
                            {
                                if (!destNotification.IncomingCallPopup || !destNotification.CallWindowOnIncoming || !destNotification.CallWindowOnOutgoing || destNotification.KnowledgeMgmtPopup)
                                {
                                    // The getter writes the base flag, so once a difference is
                                    // found HasChanged stays true without rescanning.
                                    base.HasChanged = true;
                                    return base.HasChanged;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-default row must have a stored entry with the exact same number
                        // and extension and equal values for all four flags.
                        bool matchFound = false;
                        foreach (DestinationNotificationSettings destNotification in ApplicationSettings.Default.DestinationCallNotifications)
                        {
                            if (destinationCall.DestinationNumber == destNotification.DestinationNumber && destinationCall.Extension == destNotification.Extension)
                            {
                                if (destinationCall.IncomingCallPopup != destNotification.IncomingCallPopup 
                                    || destinationCall.CallWindowOnIncoming != destNotification.CallWindowOnIncoming 
                                    || destinationCall.CallWindowOnOutgoing != destNotification.CallWindowOnOutgoing
                                    || destinationCall.KnowledgeMgmtPopup != destNotification.KnowledgeMgmtPopup)
                                {
                                    base.HasChanged = true;
                                    return base.HasChanged;
                                }
                                else
                                {
                                    matchFound = true;
                                    break;
                                }
                            }
                        }

                        // A non-default row with no stored entry has never been saved, so it
                        // counts as a change.
                        if (!matchFound)
                        {
                            base.HasChanged = true;
                            return base.HasChanged;
                        }
                    }
                }

                return base.HasChanged;
            }

            set { base.HasChanged = value; }
        }

        public override string DisplayName
        {
            get { return LocalizationHelper.FindString("ConfigurationCallNotification"); }
        }

        #region Help
        public override string HelpTopic
        {
            get { return "Call_Notification.htm"; }
        }
        #endregion
        #endregion

        private bool CanClearPhoneNumbers
        {
            // False while a clear is pending, or when MappedNumbers is null or empty.
            get { return !this.clearPhoneNumbers && (this.accountProvider.MappedNumbers != null) && (this.accountProvider.MappedNumbers.Count > 0); }
        }

        internal override void SaveSettings()
        {
            // Get a List with the destination notification settings modified by the settings GUI.
            List<DestinationNotificationSettings> newDestNotifications = new List<DestinationNotificationSettings>();
            // Copies each row into a fresh settings object, so the stored list never holds
            // references to the row view models.
            foreach (DestinationNotificationViewModel destination in this.DestinationCallNotifications)
            {
                DestinationNotificationSettings destNotification = new DestinationNotificationSettings(destination.DestinationNumber, destination.Extension);
                destNotification.IncomingCallPopup = destination.IncomingCallPopup;
                destNotification.CallWindowOnIncoming = destination.CallWindowOnIncoming;
                destNotification.CallWindowOnOutgoing = destination.CallWindowOnOutgoing;
                destNotification.KnowledgeMgmtPopup = destination.KnowledgeMgmtPopup;
                newDestNotifications.Add(destNotification);
            }

            // Remove items without any changes that do not already exist in ApplicationSettings.DestinationCallNotifications
            for (int i = 0; i < newDestNotifications.Count; i++)
            {
                // A row with default settings is not stored. The first stored entry on the same
                // extension whose number is empty or equal is removed, then the row is dropped
                // from the working list.
                if (newDestNotifications[i].IsDefaultSettings())
                {
                    for (int j = 0; j < ApplicationSettings.Default.DestinationCallNotifications.Count; j++)
                    {
                        if (ApplicationSettings.Default.DestinationCallNotifications[j].Extension == newDestNotifications[i].Extension)
                        {
                            if ((ApplicationSettings.Default.DestinationCallNotifications[j].DestinationNumber == string.Empty) || 
                                (ApplicationSettings.Default.DestinationCallNotifications[j].DestinationNumber == newDestNotifications[i].DestinationNumber))
                            {
                                ApplicationSettings.Default.DestinationCallNotifications.RemoveAt(j);
                                break;
                            }
                        }
                    }

                    newDestNotifications.RemoveAt(i);
                    // Steps back after RemoveAt so the element that shifted into index i is not
                    // skipped. For example, [A(default), B]: A is removed, i becomes -1 and then
                    // 0, which is B.
                    i--;
                }
            }

            // If any destination notifications exist in ApplicationSettings.DestinationCallNotifications
            // modify those to contain the new values from newDestNotifications.
            for (int i = 0; i < newDestNotifications.Count; i++)
            {
                // Updates the first stored entry on the same extension whose number is empty or
                // equal. An empty number is filled in with the row's number, and the row is then
                // removed so it is not appended again.
                for (int j = 0; j < ApplicationSettings.Default.DestinationCallNotifications.Count; j++)
                {
                    if (ApplicationSettings.Default.DestinationCallNotifications[j].Extension == newDestNotifications[i].Extension) 
                    {
                        if ((ApplicationSettings.Default.DestinationCallNotifications[j].DestinationNumber == string.Empty) ||
                            (ApplicationSettings.Default.DestinationCallNotifications[j].DestinationNumber == newDestNotifications[i].DestinationNumber))
                        {
                            ApplicationSettings.Default.DestinationCallNotifications[j].DestinationNumber = newDestNotifications[i].DestinationNumber;
                            ApplicationSettings.Default.DestinationCallNotifications[j].CopySettings(newDestNotifications[i]);
                            newDestNotifications.RemoveAt(i);
                            i--;
                            break;
                        }
                    }
                }
            }

            // Add remaining items from newDestNotifications to ApplicationSettings.DestinationCallNotifications
            // (settings added since last save, for example when the user has added a new softphone).
            foreach (DestinationNotificationSettings destNotification in newDestNotifications)
            {
                DestinationNotificationSettings newDestNotification = new DestinationNotificationSettings(destNotification.DestinationNumber, destNotification.Extension);
                newDestNotification.CopySettings(destNotification);
                ApplicationSettings.Default.DestinationCallNotifications.Add(newDestNotification);
            }

            ApplicationSettings.Default.PromptToEditOutboundNumbers = showOutboundDialingWindow;
            ApplicationSettings.Default.ShowMainExtMissedCalls = showMainExtMissedCalls;

            // The mapped numbers are cleared only here, at save time. The flag is then reset so
            // the command can run again.
            if (clearPhoneNumbers)
            {
                this.accountProvider.MappedNumbers.Clear();
                Messenger.Default.ThreadSafeSend(new SaveMappedNumbersMessage());
                this.clearPhoneNumbers = false;
            }

            // The flag is not reset here, so every later save from this instance also sends the
            // refresh.
            if (showMainExtMissedCallsChanged)
            {
                // Notify CallHistory so that the main extension missed calls are updated.
                Messenger.Default.ThreadSafeSend(new CallHistoryViewRefreshMessage());
            }
        }

        /// <summary>
        /// Only records the request and raises HasChanged; MappedNumbers is untouched until
        /// SaveSettings runs.
        /// </summary>
        private void ClearPhoneNumbers()
        {
            this.clearPhoneNumbers = true;
            HasChanged = true;
        }
    }
}
