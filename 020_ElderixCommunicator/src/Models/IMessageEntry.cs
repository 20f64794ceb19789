/*
 * Describes a stored message, typed by MessageType, linked to a Parent and holding Children of the
 * same type, so entries can nest. Copies come from Clone or from CopyPropertiesFrom onto an
 * existing entry, and changes raise PropertyChanged.
 */
using Elderix.Communicator.Collections;
using System;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    public interface IMessageEntry : ICloneable, INotifyPropertyChanged
    {
        ThreadSafeObservableCollection<IMessageEntry> Children { get; }

        bool Confidential { get; set; }

        IContact Contact { get; set; }

        bool ContactNumberIsNotUnique { get; set; }

        DateTime Date { get; set; }

        int Id { get; set; }

        string Name { get; set; }

        string Number { get; set; }

        IMessageEntry Parent { get; set; }

        bool Read { get; set; }

        TimeSpan RecordingLength { get; set; }

        string RecordingURL { get; set; }

        string SenderMailbox { get; set; }

        MessageType Type { get; set; }

        bool Urgent { get; set; }

        void CopyPropertiesFrom(IMessageEntry source);
    }
}
