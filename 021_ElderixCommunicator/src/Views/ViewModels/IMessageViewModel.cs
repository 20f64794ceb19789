/*
 * Linked-list message item exposing its contact, message entry, display name, fax flag, child view
 * and a settable multi-select flag.
 */
using Elderix.Communicator.Collections;
using System.ComponentModel;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    public interface IMessageViewModel : ILinkedItem
    {
        IContact Contact { get; }
        ICollectionView Children { get; }
        string DisplayName { get; }
        bool IsFax { get; }
        bool IsMultiSelected { get; set; }
        IMessageEntry Message { get; }
    }
}
