/*
 * Change-notifying contract for messages: the message collection, settable unread voice, urgent
 * voice and unread fax counters, the playback call state and the PIN validation result.
 */
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.ComponentModel;

namespace Elderix.Communicator.DataProviders
{
    public interface IMessagesProvider : INotifyPropertyChanged
    {
        PlaybackCallState MessageCallState { get; set; }
        ThreadSafeObservableCollection<IMessageEntry> Messages { get; }
        int NumberOfUrgentVoiceMessages { get; set; }
        int NumberOfUnreadFaxes { get; set; }
        int NumberOfUnreadVoiceMessages { get; set; }
        PinValidation PinValidationState { get; set; }
    }
}
