using System.ComponentModel;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// A row of the launch pad: a group or an item, wrapping its launch pad member.
    /// </summary>
    public interface ILaunchPadMemberViewModel : ILinkedItem, INotifyPropertyChanged
    {
    }
}
