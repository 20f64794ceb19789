/*
 * Describes one call on a device as an observable snapshot, with changes announced through
 * INotifyPropertyChanged. It carries several identifiers (ID, PreviousID, SecondaryID, SessionID,
 * EventCallID) and the latest event with its type, cause and time. It also holds the call state,
 * the allowed features and the parties involved. Most members are read-only; a few, such as Name,
 * Number, DisconnectReason and EventCause, can be set by consumers.
 */
using System;
using System.ComponentModel;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Models
{
    public interface IDeviceCallState : INotifyPropertyChanged
    {
        string ConferenceInfo { get; set; }

        string DeviceNumber { get; }

        string DialedDigits { get; }

        DeviceCallDisconnectReason DisconnectReason { get; set; }

        string DroppedDeviceDN { get; }
        string EventCallID { get; }
        DeviceCallEventCause EventCause { get; set; }
        DateTime EventTime { get; }
        DeviceCallEvent EventType { get; }
        DeviceCallFeatures FeaturesAllowed { get; }
        string ID { get; }
        bool IsHighPriority { get; }
        string MonitorHandle { get; }
        string Name { get; set; }
        string Number { get; set; }
        /// <summary>
        /// Get-only here: consumers cannot swap the collection, only change or watch its items.
        /// </summary>
        ThreadSafeObservableCollection<IDeviceCallParty> Parties { get; }
        string PreviousID { get; }
        string RawEventData { get; }
        string SecondaryID { get; }
        string SessionID { get; }
        DeviceCallStates State { get; }
        string Subject { get; }
        string TransferringFrom { get; }
        DeviceCallParty TransferringDevice { get; }
        string TrunkNumber { get; set; }
        bool IsWorkTimerActive { get; }
        DeviceCallParty OriginalDestinationDevice { get; set; }
        bool IsSIPSPRinging { get; set; }
        bool IsMMCCall { get; set; }
    }
}
